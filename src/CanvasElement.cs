/*
 * Shows and hides a UI panel through its CanvasGroup, switching alpha, interactivity and raycast
 * blocking together. Hiding cascades to the CanvasElements nested under it, except those whose
 * UIManager name is listed in dontHide, and each of those hides its own nested elements in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
[Serializable]
public class CanvasElement : MonoBehaviour
{
    [SerializeField]
    List<string> dontHide;

    CanvasElement[] childeCanvases;
    protected CanvasGroup canvasGroup;
    private void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // GetComponentsInChildren also returns this object's own CanvasElement, so the cached
        // array includes itself.
        childeCanvases = GetComponentsInChildren<CanvasElement>();
    }

    public virtual void Show()
    {
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    public virtual void Hide()
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        HideChilds();
    }

    public void HideChilds()
    {
        foreach (var canvas in childeCanvases)
        {
            string childName = UIManager.singelton.Name(canvas);
            // FindIndex gives -1 when the name is not listed; the this check stops Hide from
            // calling itself again without end.
            if (dontHide.FindIndex(d => d == childName) == -1)
                if (canvas != this)
                    canvas.Hide();
        }
    }

    private void SetInteraction(bool interact)
    {
        canvasGroup.interactable = interact;
    }
}
