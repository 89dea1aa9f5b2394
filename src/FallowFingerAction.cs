/*
 * A tutorial step that points the guide line at a marker and moves that marker to the first touch
 * each frame. It ends after waitTime seconds whether or not the player touched.
 */
using UnityEngine;

public class FallowFingerAction : TutorialAction
{
    [SerializeField]
    private Transform fallower;
    [SerializeField]
    private float waitTime = 5;
    private float waitTimeValue;
    // Start is called before the first frame update
    void Start()
    {

    }

    public override void Begin()
    {
        base.Begin();
        waitTimeValue = waitTime;
        line.StartFallow(fallower);
        UIManager.singelton.SetText("hint_text", message);
    }


    private void Update()
    {
        if (!isActive)
            return;
        if (Input.touchCount > 0)
        {
            fallower.position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
        }
        if (waitTimeValue > 0)
            waitTimeValue -= Time.deltaTime;
        else
            End();
    }
}
