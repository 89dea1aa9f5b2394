/*
 * Crushes the parent Piece when something not tagged "goal" stays in its trigger for TimeToCrush
 * seconds in total, with no gap as long as TimeToReset. The AlertArea alert is switched off. Each
 * contact refreshes a grace timer, and once that timer runs out the crush countdown starts over
 * from full.
 */
using UnityEngine;

public class DeathArea : AlertArea
{
    [SerializeField]
    private float crushTime;
    [SerializeField]
    private float resetTime;
    [SerializeField]
    private float TimeToCrush=0.5f;
    [SerializeField]
    private float TimeToReset=0.5f;
    private void Start()
    {
        piece = GetComponentInParent<Piece>();
        crushTime = TimeToCrush;
        resetTime = TimeToReset;
    }

    // Update is called once per frame
    void Update()
    {
        if(crushTime<TimeToCrush)
        {
            if (resetTime > 0)
                resetTime -= Time.deltaTime;
            else
            {
                crushTime = TimeToCrush;
                resetTime = TimeToReset;
            }
        }
    }

    protected override void CallAlert()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collider2D)
    {
        if(collider2D.gameObject.tag!="goal")
        {
            resetTime = TimeToReset;
            if (crushTime > 0)
                crushTime -= Time.deltaTime;
            else
            {
                piece.Crush(alertSpeed, alertColor);
                crushTime = TimeToCrush;
            }
        }
    }
}
