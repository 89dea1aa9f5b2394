/*
 * Tutorial step that points the tutorial line at a world-space follower of a UI handle and ends
 * itself after timer seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZAxisAction : TutorialAction
{
    [SerializeField] Transform ZHandleFallower;
    [SerializeField] Transform ZHandle;
    [SerializeField] float timer = 5;
    float timerValue;
    public override void Begin()
    {
        base.Begin();
        line.StartFallow(ZHandleFallower);
        UIManager.singelton.SetText("hint_text", message);
        timerValue = timer;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActive)
            return;

        // Converts the handle's screen position to world space every frame so the line keeps
        // tracking the handle.
        ZHandleFallower.position = Camera.main.ScreenToWorldPoint(ZHandle.position);

        if (timerValue > 0)
        {
            timerValue-= Time.deltaTime;
            return;
        }

        End();
    }
}
