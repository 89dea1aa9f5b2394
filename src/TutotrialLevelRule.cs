/*
 * Level rule that walks an ordered list of tutorial actions. BeginGame starts the first one, each
 * action's End calls NextAction, and Reset finishes the current action and rewinds the index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class TutotrialLevelRule : DefaultLevelRule
{
    /// <summary>
    /// -1 means no action has begun. Reset and SetCurrentActionActive index with this value, so
    /// they expect a running action.
    /// </summary>
    int currentAction = -1;
    public bool stopWave = true;
    [SerializeField] List<TutorialAction> tutorialActions;
    [SerializeField] TutorialLine line;

    public Action OnGoalAchived;

    public override void GoalAchived()
    {
        OnGoalAchived();
        // With stopWave set, the goal callback still runs but the wave stays unchanged.
        if (stopWave)
            return;
        ChangeWave();
    }
    public void HideGoal()
    {
        goal.HideGoal();
    }   
    public override void BeginGame()
    {
        NextAction();
        piece.Begin();
    }

    public override void Reset()
    {
        base.Reset();
        line.Hide();
        tutorialActions[currentAction].Finish();
        UIManager.singelton.SetText("hint_text", "");
        currentAction = -1;
    }
    public void ResetPositions()
    {
        map.transform.rotation = Quaternion.Euler(resetRotation);
        pieceRb.transform.localPosition = resetPiecePos;
        pieceRb.velocity = Vector3.zero;
        pieceRb.angularVelocity = 0;
        fall = false;
        piece.Show();
        piece.Reset();
        piece.Begin();
    }
    public void SetCurrentActionActive(bool active)
    {
        tutorialActions[currentAction].isActive = active;
    }

    public void NextAction()
    {
        // Advances only while another action exists, e.g. with three actions an index of 2 stays
        // put.
        if (tutorialActions.Count-1 > currentAction)
        {
            currentAction++;
            tutorialActions[currentAction].Begin();
        }
    }

  
}
