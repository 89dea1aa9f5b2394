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
        StartCoroutine(fadeIn());
    }

    public override void Hide()
    {
        // Fade-out and fade-in coroutines are not stopped against each other, so calling both
        // close together makes them run at the same time.
        StartCoroutine(fadeOut());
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
