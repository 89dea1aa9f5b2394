/*
 * Tutorial step that hides the line, shows its message in the hint text and ends itself after
 * timer seconds while active.
 */
using UnityEngine;

public class MessageAction : TutorialAction
{
    [SerializeField]
    private float timer = 3.0f;
    private float timerValue;

    public override void Begin()
    {
        base.Begin();
        timerValue = timer;
        line.Hide();
        UIManager.singelton.SetText("hint_text", message);
    }

    void Update()
    {
        if (!isActive) { return; }

        if (timerValue > 0)
        {
            timerValue -= Time.deltaTime;
        }
        else
        {
            End();
        }
    }
}
