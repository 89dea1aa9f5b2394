/*
 * Tracks a level's unlock threshold and one-time reward against the shared ScoreSystem, mirroring
 * the lock state into Level.locked.
 */
using UnityEngine;

public class LevelScore : MonoBehaviour
{
    [SerializeField]
    int RewardScore;
    [SerializeField]
    int UnlockScore;
    [SerializeField]
    public bool isLocked;

    public bool rewarded;
    Level level;
    ScoreSystem scoreSystem;

    void Awake()
    {
        scoreSystem = FindObjectOfType<ScoreSystem>();
        level = GetComponent<Level>();

        // Selecting the level shows its unlock threshold in the lock score text.
        level.OnSelect += SetLockScore;
    }

    void Start()
    {
    }

    public void Unlock()
    {
        isLocked = false;
        level.locked = false;
    }

    public void Lock()
    {
        isLocked = true;
        level.locked = true;
    }

    public string Name()
    {
        return level.name;
    }

    public void Check()
    {
        if (scoreSystem.unlockAllLevels) { Unlock(); return; }

        // The level unlocks when the score reaches the threshold or all levels are unlocked;
        // otherwise it is locked again.
        if (scoreSystem.score >= UnlockScore)
        {
            Unlock();
            return;
        }
        else
        {
            Lock();
        }
    }

    public void TakeReward()
    {
        // The rewarded flag limits the reward to one per level; the old and new scores are passed
        // on to ScoreSystem.ScoreCounter.
        if (rewarded) { return; }
        IncreaseScore(out int oldValue, out int newValue);
        scoreSystem.ScoreCounter(oldValue, newValue);
        rewarded = true;
    }

    private void IncreaseScore(out int oldValue, out int newValue)
    {
        oldValue = scoreSystem.score;
        scoreSystem.AddScore(RewardScore);
        newValue = scoreSystem.score;

        scoreSystem.UpdateLevels();
    }

    void SetLockScore()
    {
        UIManager.singelton.SetText("lockScore_text", UnlockScore.ToString());
    }
}
