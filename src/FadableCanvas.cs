using System.Collections;
using UnityEngine;

/// <summary>
/// CanvasElement that fades in and out instead of switching at once.
/// </summary>
public class FadableCanvas : CanvasElement
{
    [SerializeField]
    private float speedIn = 3f;
    [SerializeField]
    private float speedOut = 3f;
    private Coroutine fade;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Show()
    {
        // Interaction turns back on only when the fade-in finishes.
        if (fade != null) { StopCoroutine(fade); }
        fade = StartCoroutine(fadeIn());
    }

    public override void Hide()
    {
        // A fade-in that is still running is stopped, so the two never run at the same time.
        if (fade != null) { StopCoroutine(fade); }
        fade = StartCoroutine(fadeOut());
        HideChilds();
    }

    IEnumerator fadeIn()
    {
        while(canvasGroup.alpha<1)
        {
            // At speed 3 a full fade takes about a third of a second.
            canvasGroup.alpha += Time.deltaTime * speedIn;
            yield return new WaitForEndOfFrame();
        }
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    IEnumerator fadeOut()
    {
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= Time.deltaTime * speedOut;
            yield return new WaitForEndOfFrame();
        }
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }
}
