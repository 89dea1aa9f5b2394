using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image that sits under the first touch, showing from touch start and clearing on end or cancel.
/// </summary>
public class FingerMarker : MonoBehaviour
{
    Color color;
    Touch touch;
    Image image;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
        // The colour set in the editor is kept so it can be shown again after hiding.
        color = image.color;
        image.color = Color.clear;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount>0)
        {
            touch = Input.GetTouch(0);
            transform.position = touch.position;
            if(touch.phase==TouchPhase.Began)
                image.color = color;
            else if(touch.phase==TouchPhase.Canceled||touch.phase==TouchPhase.Ended)
                image.color = Color.clear;
        }
    }
}
