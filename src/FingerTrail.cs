/*
 * Moves a trail toward the first touch and colours it by how the finger moves. With one finger the
 * colour blends from Xcolor for sideways motion to Ycolor for vertical motion; two or more fingers
 * give Zcolor.
 */
using UnityEngine;

public class FingerTrail : MonoBehaviour
{
    [SerializeField]
    Color Xcolor;
    [SerializeField]
    Color Ycolor;
    [SerializeField]
    Color Zcolor;
    TrailRenderer trail;
    float targetHandel;
    float handle;

    Vector2 lastPos;
    // Start is called before the first frame update
    void Awake()
    {
        trail = GetComponent<TrailRenderer>();
    }

    void Start()
    {
        lastPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount==1)
        {
            Touch touch = Input.GetTouch(0);

            Vector2 pos =  Camera.main.ScreenToWorldPoint(touch.position);
            transform.position = Vector2.Lerp(transform.position, pos, 0.3f);
           

            Vector2 deltaPos = (Vector2)transform.position - lastPos;
            lastPos = transform.position;
            float x = Mathf.Abs(deltaPos.x);
            float y = Mathf.Abs(deltaPos.y);

            // Share of vertical motion: a delta of (0.3, 0.1) gives 0.1/0.401, about 0.25. With no
            // motion the result is 0, because the 0.001 keeps the divisor above zero.
            targetHandel = Mathf.Clamp01(y / (x+y+0.001f));

            // Moves a tenth of the way toward the target each frame, so the colour shifts
            // gradually.
            handle = Mathf.Lerp(handle, targetHandel, 0.1f);
            trail.endColor=trail.startColor = Color.Lerp(Xcolor,Ycolor,handle);
        }else if(Input.touchCount>1)
        {
            Touch touch = Input.GetTouch(0);

            Vector2 pos = Camera.main.ScreenToWorldPoint(touch.position);
            transform.position = Vector2.Lerp(transform.position, pos, 0.3f);

            trail.endColor = trail.startColor = Zcolor;
        }
    }
}
