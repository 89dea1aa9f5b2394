/*
 * Fades a TextMeshProUGUI in: Write replaces the text, and a coroutine raises its alpha from 0 to
 * 1 at speed per second.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FadbleText : TextElement
{
    [SerializeField]
    private float speed= 1;
    private Coroutine write;
    private TextMeshProUGUI text;
    void Awake()
    {
        text= GetComponent<TextMeshProUGUI>();
    }
    public override void Write(string input)
    {
        write = StartCoroutine(Write_Cor(input));
    }
    IEnumerator Write_Cor(string input)
    {
        // This runs before StartCoroutine returns, so write still holds the previous fade, which
        // gets stopped here.
        if (write != null)
            StopCoroutine(write);
        text.alpha = 0;
        float alpha = 0;
        text.text = input;
        while (alpha<1f)
        {
            alpha += Time.deltaTime * speed;
            text.alpha = alpha;

            yield return new WaitForEndOfFrame();
        }
    }
}
