/*
 * Drags a UI button sideways with the first touch, if that touch began near it, and eases it back
 * toward its parent's position each frame.
 */
using UnityEngine;

public class ZButton : MonoBehaviour
{
    [SerializeField][Range(0,1)] float speed = 1f;
    [SerializeField] float range = 10f;
    float x;
    bool allow;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
            {
                allow = IsInZButton(touch.position);
            }
            if (allow)
            {
                // Takes the horizontal part of the unit direction from parent to finger and
                // multiplies it by range: a finger straight to the right gives 10, one at 45
                // degrees up-right gives about 7.07.
                var dif = -((Vector2)transform.parent.position - touch.position).normalized.x;
                x = dif * range;

                if (touch.phase == TouchPhase.Ended)
                    x = 0;
            }
        }
        transform.position = Vector2.Lerp(new Vector2(transform.position.x+x, transform.position.y), transform.parent.position, speed);
    }

    bool IsInZButton(Vector2 finger)
    {
        RectTransform r = gameObject.GetComponent<RectTransform>();
        // Accepts touches within twice the rect's width of its position.
        var hitRadius = r.sizeDelta.x * 2;
        Debug.DrawLine(r.position, finger, Color.red);
        if (Vector2.Distance(finger, r.position)<=hitRadius)
        {
            return true;
        }
        return false;
    }
}
