/*
 * A tutorial step that hides the guide line, shows its hint and moves the level on to the next
 * wave, then ends itself once timer seconds have passed.
 */
using UnityEngine;

public class ContinueAction : TutorialAction
{
    [SerializeField]
    float timer=3;
    private float timerValue;
    public override void Begin()
    {
        tlr.stopWave = false;
        base.Begin();
        timerValue = timer;
        line.Hide();
        UIManager.singelton.SetText("hint_text", message);
        tlr.ChangeWave();
    }

    public override void Finish()
    {
        base.Finish();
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
