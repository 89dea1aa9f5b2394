using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches between named canvases and raises OnSwitch with the name and the new state on each
/// change.
/// </summary>
public class CanvasManager : MonoBehaviour
{
    [SerializeField]
    public List<CanvasElement> canvasElements;
    [SerializeField]
    private string CurrentCanvas=null;

    public Action<string,bool> OnSwitch;

    public static CanvasManager singelton;
    public void SwitchCanvas(string canvasName)
    {
        // On the first switch CurrentCanvas may match no entry, and Find then returns a default
        // struct with a null canvas, which SetActiveCanvas skips.
        SetActiveCanvas(canvasElements.Find(c => c.name == CurrentCanvas), false);
        SetActiveCanvas(canvasElements.Find(c => c.name == canvasName), true);
        // This is stored only after both updates, so the next switch hides the canvas that is
        // showing now.
        CurrentCanvas = canvasName;
    }

    public void ShowCanvas(string canvasName)
    {
        SetActiveCanvas(canvasElements.Find(c => c.name == canvasName), true);
    }

    public void HideCanvas(string canvasName)
    {
        SetActiveCanvas(canvasElements.Find(c => c.name == canvasName), false);
    }

    public CanvasElement GiveCanvasElement(string canvasName)
    {
        return canvasElements.Find(c => c.name == canvasName);
    }

    private void SetActiveCanvas(CanvasElement canvasElement,bool active)
    {
        // An entry with no canvas, as Find gives for an unknown name, is skipped. A set canvas
        // needs a CanvasGroup.
        if (canvasElement.canvas == null) { return; }
        var canvasGroup = canvasElement.canvas.GetComponent<CanvasGroup>();
        canvasGroup.alpha = active ? 1:0;
        canvasGroup.interactable = active;
        canvasGroup.blocksRaycasts = active;
        // OnSwitch only gets its empty handler in Start, so calling this before Start would fail
        // on a null delegate.
        OnSwitch(canvasElement.name,active);
    }

    private void Awake()
    {
        singelton = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The empty handler keeps OnSwitch non-null before it is invoked below.
        OnSwitch += (_, __) => { };
        // Every canvas except the one named CurrentCanvas starts hidden.
        for (int i = 0; i < canvasElements.Count; i++)
            SetActiveCanvas(canvasElements[i], canvasElements[i].name == CurrentCanvas ? true : false);
    }

    [Serializable]
    public struct CanvasElement
    {
        public Canvas canvas;
        public string name;
    }
}
