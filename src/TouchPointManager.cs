/*
 * Each frame, drives one TouchPoint marker per active touch, showing, moving or hiding it
 * according to the touch's phase.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchPointManager : MonoBehaviour
{
    [SerializeField] List<TouchPoint> touchPoints;


    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Markers are chosen by the touch's index in Input.touches, not by its fingerId, so
        // touchPoints needs at least as many entries as there are simultaneous touches.
        for (int i = 0; i < Input.touchCount; i++)
        {
            var touch = Input.touches[i];
            var tp = touchPoints[i];
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    tp.Enable();
                    tp.SetPosition(touch.position.x,touch.position.y);
                    // The index label is set only when the touch begins.
                    tp.SetText(i.ToString());
                    break;

                case TouchPhase.Stationary:
                case TouchPhase.Moved:
                    tp.SetPosition(touch.position.x, touch.position.y);
                    break;
                case TouchPhase.Canceled:
                    tp.Disable();
                    break;

                case TouchPhase.Ended:
                    tp.Disable();
                    break;

                default:
                    tp.Disable();
                    break;
            }
        }
    }
}
