/*
 * Tutorial step that plays a circle animation and shows hint text, then ends when any touch
 * arrives after a safeTime grace period.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchCircleAction : TutorialAction
{
    [SerializeField] float safeTime = 1;
    [SerializeField] Animation circleAnim;
    float safeTimeValue;
    void Start()
    {

    }

    public override void Begin()
    {
        base.Begin();
        safeTimeValue = safeTime;
        circleAnim.Play("Circle");
        UIManager.singelton.SetText("hint_text", message);
    }
    public override void Finish()
    {
        circleAnim.Stop("Circle");
        circleAnim.Play("HideCircle");
        base.Finish();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActive)
            return;

        // Touches in the first safeTime seconds after Begin are ignored, e.g. with 1 only touches
        // after one second end the step.
        if (safeTimeValue > 0)
        {
            safeTimeValue -= Time.deltaTime;
            return;
        }
        if (Input.touchCount > 0)
        {
            this.End();
        }
    }
}
