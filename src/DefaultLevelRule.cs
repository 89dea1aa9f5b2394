/*
 * Runs one level by placing a goal from a list of waves and handling the piece. BeginGame shows
 * the goal at the first wave; each goal hit moves it to the next wave, and a hit on the last wave
 * hides it and wins the level. A fall reported through OnFall loses the level only once, until
 * Reset puts the map, piece and goal back. Navigation input pushes the piece sideways.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DefaultLevelRule : MonoBehaviour
{
    [SerializeField]
    protected Goal goal;
    [SerializeField]
    private Level level;
    [SerializeField]
    private float navForcePower=0.5f;
    [SerializeField]
    protected Transform map;
    [SerializeField]
    protected Vector3 resetRotation;
    [SerializeField]
    protected Piece piece;
    protected Rigidbody2D pieceRb;
    [SerializeField]
    protected Vector2 resetPiecePos;
    [SerializeField]
    private List<Wave> Waves;
    Wave currentWave;

    [NonSerialized]
    public Action<Collider2D> OnFall;
    /// <summary>
    /// Guards Fall so that a second fall trigger before Reset does not report the loss again.
    /// </summary>
    protected bool fall;

    private void Awake()
    {
        // FallTrigger reports through OnFall.
        OnFall += (Collider2D _) => Fall();
    }
    private void Start()
    {
        BaseStart();
    }

   protected virtual void BaseStart()
    {
        LevelNavigator.singelton.OnNavigate += this.ForceWithNavigate;
        pieceRb = piece.gameObject.GetComponent<Rigidbody2D>();
        // The local position is saved here and Reset puts it back as the local position.
        resetPiecePos = piece.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void Reset()
    {
        map.transform.rotation = Quaternion.Euler(resetRotation);
        pieceRb.transform.localPosition = resetPiecePos;
        pieceRb.velocity = Vector2.zero;
        pieceRb.angularVelocity = 0;
        goal.HideGoal();
        fall = false;
        piece.Show();
        piece.Reset();
    }

    public void Fall()
    {
        if (fall)
            return;
        fall = true;
        level.LostLevel("The Ball Have fallen");
    }

    private void ForceWithNavigate(float touchDir)
    {
        // Example: a touchDir of 1 with navForcePower 0.5 gives an impulse of (0.5, 0).
        pieceRb.AddForce(Vector2.right * touchDir * navForcePower, ForceMode2D.Impulse);
    }

    public void ChangeWave()
    {
        // Until StartWave sets a current wave, a goal hit changes nothing.
        if (currentWave == null)
            return;
        int index = Waves.FindIndex(w=>w==currentWave);
        // Example: with three waves, index 0 or 1 moves on to the next wave, while index 2 ends
        // the level.
        if(index < Waves.Count - 1)
        {
            currentWave = Waves[++index];
            SetWave(currentWave);
        }
        else
        {
            EndWave();
        }
    }

    public virtual void StartWave()
    {
        currentWave = Waves[0];
        goal.ShowGoal(currentWave.GoalCord.localPosition, currentWave.GoalCord.localRotation.eulerAngles, currentWave.GoalCord.localScale);
        piece.Begin();
    }
    
    void EndWave()
    {
        goal.HideGoal();
        level.WinLevel();
    }


    void SetWave(Wave wave)
    {
        goal.Move(wave.GoalCord.localPosition, wave.GoalCord.localRotation.eulerAngles, wave.GoalCord.localScale);
    }

    public virtual void GoalAchived()
    {
        ChangeWave();
    }

    public virtual void BeginGame()
    {
        StartWave();
    }
    public void SetLevelRotation(bool allow)
    {
        level.SetLevelRotation(allow);
    }
}
