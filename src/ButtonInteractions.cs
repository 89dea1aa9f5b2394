/*
 * Adds nothing to Selectable, so it behaves exactly like a plain Selectable.
 */
using UnityEngine.UI;
using UnityEngine;

public class ButtonInteractions : Selectable
{
    
}
