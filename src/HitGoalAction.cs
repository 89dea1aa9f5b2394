/*
 * A tutorial step that starts the level's waves and points the guide line at the goal. It counts
 * goal hits while active and ends after waves of them; Finish stops further waves and hides the
 * goal.
 */
using UnityEngine;

public class HitGoalAction : TutorialAction
{
    [SerializeField]
    int waves = 4;
    [SerializeField]
    private Transform goal;
    private int waveValue;
    private void Start()
    {
        tlr.OnGoalAchived += this.NextGoal;
    }

    public override void Begin()
    {
        waveValue = 0;
        tlr.stopWave = false;
        base.Begin();
        line.StartFallow(goal);
        tlr.StartWave();
        UIManager.singelton.SetText("hint_text", message);
    }

    private void NextGoal()
    {
        if (!isActive) return;
        waveValue++;
        if (waveValue == waves)
            End();
    }

    public override void Finish()
    {
        base.Finish();
        tlr.stopWave = true;
        tlr.HideGoal();
    }
}
