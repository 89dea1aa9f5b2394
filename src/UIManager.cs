/*
 * Registry of named canvases and text elements. Start shows the canvas named firstCanvas, hides
 * the rest and records the shown one as current. SwitchCanvas hides the current canvas and makes
 * the named one current. ShowCanvas and HideCanvas toggle a canvas without changing which one is
 * current.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager singelton;

    [SerializeField] List<CanvasItem> canvasItems;
    [SerializeField] List<TextItem> textItems;

    [SerializeField] string firstCanvas;
    CanvasItem currentCanvas;

    private void Awake()
    {
        singelton = this;
    }


    // Start is called before the first frame update
    void Start()
    {
        foreach (CanvasItem c in canvasItems)
        {
            if (c.name != firstCanvas)
                c.element.Hide();
            else
            {
                c.element.Show();
                currentCanvas = c;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void HideCanvas(string name)
    {
        // Lookups take the first entry with that name. An unknown name leaves Find with null, so
        // the call throws.
        CanvasItem canvasItem = canvasItems.Find(c => c.name == name);
        canvasItem.element.Hide();
    }
    public void ShowCanvas(string name)
    {
        CanvasItem canvasItem = canvasItems.Find(c => c.name == name);

        canvasItem.element.Show();
    }
    public void SwitchCanvas(string name)
    {
        currentCanvas.element.Hide();
        currentCanvas = canvasItems.Find(c => c.name == name);

        currentCanvas.element.Show();
    }
    public string Name(CanvasElement canvasElement)
    {
        // Reverse lookup: finds the entry holding this exact element and returns its name.
        return canvasItems.Find((c) => c.element == canvasElement).name;
    }
    public void SetText(string name, string text)
    {
        textItems.Find(t => t.name == name).element.Write(text);
    }

    [System.Serializable]
    public class CanvasItem
    {
        public string name;
        public CanvasElement element;
    }

    [System.Serializable]
    public class TextItem
    {
        public string name;
        public TextElement element;
    }
}
