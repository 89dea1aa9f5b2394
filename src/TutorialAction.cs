/*
 * Base tutorial step. Begin marks it active and can play the hint sound, Finish clears the flag,
 * and End asks the level rule for the next step before finishing this one.
 */
using UnityEngine;

[System.Serializable]
public class TutorialAction : MonoBehaviour
{
    public bool isActive;
    [SerializeField] protected TutotrialLevelRule tlr;
    [SerializeField] protected TutorialLine line;
    [SerializeField] protected string message;
    [SerializeField] bool makeSound = true;

    public virtual void Begin()
    {
        isActive = true;
        if (makeSound)
        {
            SoundPlayer.singelton.PlaySound("hint");
        }
    }
    public virtual void Finish()
    {
        isActive = false;
    }
    protected void End()
    {
        tlr.NextAction();
        Finish();
    }

}
