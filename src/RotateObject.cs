using UnityEngine;

/// <summary>
/// While rotate is on, touches turn the object: a one-finger drag's x about the y axis and its y
/// about the x axis; with two or more fingers the first finger's x turns it about the z axis.
/// </summary>
public class RotateObject : MonoBehaviour
{
    public bool rotate;

    [SerializeField]
    float speed = .2f;

    void Update()
    {
        if (!rotate || Input.touchCount == 0) { return; }

        // Degrees per pixel of drag.
        Vector2 delta = Input.GetTouch(0).deltaPosition * speed;
        if (Input.touchCount == 1)
            transform.Rotate(new Vector3(delta.y, -delta.x, 0));
        else
            transform.Rotate(new Vector3(0, 0, -delta.x));
    }
}
