/*
 * Keeps the score, the unlock-all-levels flag and each level's rewarded state. It restores them
 * from SaveSystem.loadData in Start and copies them into SaveSystem.saveData when
 * SaveSystem.OnExit fires. The toggle goes through SetUnlockAllLevels, which re-checks every
 * LevelScore and shows or hides the lock canvas for the navigator's current level. ScoreCounter
 * animates a separate counter text from an old value to a new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreSystem : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI scoreLable;
    [SerializeField] private Toggle toggle;
    public int score;
    public bool unlockAllLevels;
    LevelScore[] levelScores;
    public static ScoreSystem singelton;
    [SerializeField] float scoreCounterDelay = 1f;
    [SerializeField] float scoreCounterDuration = 2.5f;
    private void Awake()
    {
        singelton = this;
    }
    private void Start()
    {
        // This must run before loading, since the default data builds one entry per LevelScore
        // found here.
        levelScores = FindObjectsOfType<LevelScore>();
        SaveSystem.OnExit += ScoreSystemSaveData;
        toggle.onValueChanged.AddListener(SetUnlockAllLevels);
        var data = ScoreSystemLoadData(SaveSystem.loadData);
        SetScore(data.score);
        var unlock = data.unlockAllLevels;
        // Setting isOn fires SetUnlockAllLevels only when the value changes, so the explicit call
        // below refreshes the levels either way.
        toggle.isOn = unlock;
        foreach (var ls in levelScores)
        {
            // Levels are matched by Name(). Every LevelScore needs an entry in the loaded list,
            // because rewarded is read straight from Find's result.
            ls.rewarded = data.levelUnlockments.Find(l => l.name == ls.Name()).rewarded;
        }
        SetUnlockAllLevels(unlock);
    }
    void ScoreSystemSaveData()
    {
        List<GameData.LevelLock> ll = new List<GameData.LevelLock>();
        foreach (var l in levelScores)
        {
            ll.Add(new GameData.LevelLock { name = l.Name(), rewarded = l.rewarded });
        }

        SaveSystem.saveData.levelUnlockments = ll;
        SaveSystem.saveData.score = score;
        SaveSystem.saveData.unlockAllLevels = toggle.isOn;
    }
    GameData ScoreSystemLoadData(GameData gameData)
    {
        // Saved data is returned as is. Only missing data gets the defaults: zero score, no unlock
        // and no level rewarded.
        if (gameData != null)
            return gameData;

        var data = new GameData
        {
            score = 0,
            unlockAllLevels = false,
        };

        Debug.Log("game data is null");
        data.levelUnlockments = new List<GameData.LevelLock>();
        for (int i = 0; i < levelScores.Length; i++)
        {
            data.levelUnlockments.Add(new GameData.LevelLock { name = levelScores[i].Name(), rewarded = false });
            Debug.Log(data.levelUnlockments[i].name);
        }

        return data;
    }
    void SetUnlockAllLevels(bool unlock)
    {
        if (unlock)
        {
            unlockAllLevels = true;
        }
        else
        {
            unlockAllLevels = false;
        }

        UpdateLevels();
    }
    public void UpdateLevels()
    {
        foreach (LevelScore ls in levelScores)
        {
            ls.Check();
        }
        ShowLockIcon();
    }
    public void ShowLockIcon()
    {
        if (LevelNavigator.singelton.currentLevel.locked)
        {
            UIManager.singelton.ShowCanvas("lock");
        }
        else
        {
            UIManager.singelton.HideCanvas("lock");
        }
    }
    public void SetScore(int newScore)
    {
        score = newScore;
        scoreLable.text = score.ToString();
    }
    public void AddScore(int value)
    {
        score += value;
        scoreLable.text = score.ToString();
    }


    public void ScoreCounter(int oldValue, int newValue)
    {
        StartCoroutine(ScoreCounter_Coroutine(oldValue, newValue));
    }
    IEnumerator ScoreCounter_Coroutine(int oldValue, int newValue)
    {
        // Shows oldValue padded to four digits for the whole delay, e.g. 42 becomes 0042.
        UIManager.singelton.SetText("counter_text", oldValue.ToString("0000"));

        float delay = scoreCounterDelay;
        while (delay > 0)
        {
            delay -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        float handle = 0;

        SoundPlayer.singelton.PlaySound("score");

        while (handle < 1)
        {
            // scoreCounterDuration works as a rate: at 2.5 the handle reaches 1 after about 0.4
            // seconds. Mathf.Lerp clamps, so an overshoot still shows newValue, and the int cast
            // truncates, e.g. Lerp(0,10,0.55)=5.5 shows 0005.
            handle += Time.deltaTime * scoreCounterDuration;
            int number = (int)Mathf.Lerp(oldValue, newValue, handle);

            UIManager.singelton.SetText("counter_text", number.ToString("0000"));
            yield return new WaitForEndOfFrame();
        }
    }
    private void Update()
    {
    }
}
