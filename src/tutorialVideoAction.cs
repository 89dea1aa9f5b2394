/*
 * Tutorial step that shows the tutorial video pop-up with level rotation turned off. On the
 * pop-up's button it restores the play canvas and rotation, unsubscribes and ends.
 */
using UnityEngine;

public class tutorialVideoAction : TutorialAction
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public override void Begin()
    {
        base.Begin();
        VideoPopUp.singelton.SetVideo("tutorial", "Tutorial", "while the level is 3D the ball Inteacts with it 2D Volume");
        UIManager.singelton.SwitchCanvas("videoPopUp");
        tlr.SetLevelRotation(false);
        VideoPopUp.singelton.ButtonAction += OnSubmit;
    }
    public void OnSubmit()
    {
        UIManager.singelton.SwitchCanvas("play");
        tlr.SetLevelRotation(true);
        // Removing the handler keeps later pop-up clicks from ending this step again.
        VideoPopUp.singelton.ButtonAction -= OnSubmit;
        End();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
