/*
 * A tutorial step that points the guide line at the ball, shows its hint and ends itself once
 * timer seconds have passed.
 */
using UnityEngine;

public class DimensionNoticeAction : TutorialAction
{
    [SerializeField]
    float timer = 6f;
    private float timerValue;
    [SerializeField]
    private Transform ball;

    public override void Begin()
    {
        base.Begin();
        line.StartFallow(ball);
        UIManager.singelton.SetText("hint_text",message);
        timerValue = timer;
    }

    private void Update()
    {
        if (!isActive)
            return;
        if (timerValue > 0)
            timerValue-=Time.deltaTime;
        else
            End();
    }
}
