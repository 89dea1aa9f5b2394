using System;
using UnityEngine;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Only 0-9 is inserted at the caret and moves the caret on. Any other character returns
        /// char 0, which rejects it.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text = text.Insert(pos, ch.ToString());
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }
}
