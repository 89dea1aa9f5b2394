/*
 * Visual marker for one touch. Enable shows white text and a white circle at 10% opacity, Disable
 * makes both fully transparent, and Start begins with it hidden. SetPosition places it at the
 * given x and y.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TouchPoint : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI text;
    [SerializeField] Image circle;
    public void SetText(string t)
    {
        text.text = t;
    }
    public void Enable()
    {
        text.color = Color.white;
        circle.color = new Color(1,1,1,0.1f);
    }
    public void Disable()
    {
        text.color = new Color(0,0,0,0);
        circle.color = new Color(0,0,0,0);
    }
    public void SetPosition(float x,float y)
    {
        transform.position = new Vector2(x,y);
    }
    void Start()
    {
        Disable();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
