/*
 * Counts goal hits reported by the tutorial rule while active and ends after waves of them. Begin
 * advances the wave and points the guide line at a marker that follows ZHandle; Finish stops
 * further waves and hides the goal.
 */
using UnityEngine;

public class HitGoalZ : TutorialAction
{
    [SerializeField]
    int waves = 4;
    [SerializeField]
    private Transform ZHandleFallower;
    [SerializeField]
    private Transform ZHandle;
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
        line.StartFallow(ZHandleFallower);
        tlr.ChangeWave();
        UIManager.singelton.SetText("hint_text", message);
    }

    private void NextGoal()
    {
        if (!isActive) return;
        waveValue++;
        if (waveValue== waves)
            End();
    }

    public override void Finish()
    {
        base.Finish();
        tlr.stopWave = true;
        tlr.HideGoal();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActive)
            return;
        // ZHandle's position is read as screen coordinates and turned into a world point each
        // frame.
        ZHandleFallower.position = Camera.main.ScreenToWorldPoint(ZHandle.position);
    }
}
