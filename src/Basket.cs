using UnityEngine;

/// <summary>
/// Moves the trigger transform a little toward the direction of a one-finger drag.
/// </summary>
public class Basket : MonoBehaviour
{
    [SerializeField]
    private Transform trigger;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
       if(Input.touchCount==1)
        {
            Touch touch = Input.GetTouch(0);
            Vector2 deltaPos = touch.deltaPosition;
            // Only the direction of the drag is used, so a fast swipe moves it no further than a
            // slow one.
            Vector2 norm = deltaPos.normalized;
            Vector2 last = trigger.localPosition;
            // Lerp at 0.1 toward a point 0.1 away means each physics step moves at most 0.01
            // units.
            trigger.localPosition = Vector2.Lerp(last, last + norm * 0.1f, 0.1f);
        }
    }
}
