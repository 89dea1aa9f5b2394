/*
 * Replaces the normal loss with a video pop-up that pauses the current tutorial step. Submitting
 * the pop-up resets positions and colours and resumes the step.
 */
using UnityEngine;

public class TutorialLevel : Level
{
    public override void LostLevel(string quote)
    {
        // A loss reported while isWon is set only clears the flag and shows no pop-up.
        if (isWon == true)
        {
            isWon = false;
            return; 
        }
        VideoPopUp.singelton.SetVideo("crush", "Beware!", "If ball Stucks in the Middle of the Obstacles it Will Crushes");
        UIManager.singelton.SwitchCanvas("videoPopUp");
        VideoPopUp.singelton.ButtonAction += OnSubmit;
        SoundPlayer.singelton.PlaySound("popUp");
        SetGameColor(lossLift, lossColorFilter, lossUIColor);
        GetComponent<TutotrialLevelRule>().SetCurrentActionActive(false);
    }
    void OnSubmit()
    {
        TutorialReset();
        UIManager.singelton.SwitchCanvas("play");
        // Unsubscribing keeps this handler from running on later pop-up clicks.
        VideoPopUp.singelton.ButtonAction -= OnSubmit;
        GetComponent<TutotrialLevelRule>().SetCurrentActionActive(true);
    }

    public void TutorialReset()
    {
        GetComponent<TutotrialLevelRule>().ResetPositions();
        SetGameColor(lift, colorFilter, UIColor);
    }
}
