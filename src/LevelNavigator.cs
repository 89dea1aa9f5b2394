/*
 * Lays the child levels out along a horizontal strip, restores the saved level, turns horizontal
 * swipes into one-level steps and slides the strip so the current level sits at its origin.
 * Selection changes go through NavigateToLevel, which deselects the old level, selects the new one
 * and sets the strip target. PlayLevel and ExitLevel take the current level off the strip for play
 * and put it back, and the current level's name is saved on exit.
 */
using System;
using System.Linq;
using UnityEngine;

public class LevelNavigator : MonoBehaviour
{
    public static LevelNavigator singelton;

    [SerializeField] Transform Strip;

    [SerializeField] float padding = 50;
    [SerializeField] float navStep = 20;
    [SerializeField] float navSpeed = 3;

    [SerializeField] bool allowNavigate = true;

    public Level[] Levels;
    [NonSerialized]
    public Level currentLevel;

    public Action<float> OnNavigate;

    float navWidth;
    float navHalfWidth;

    float startPos;
    float endPos;
    float handle = 0;

    float touchSum;
    int targetLevel;

    void Awake()
    {
        singelton = this;

        // A no-op subscriber keeps OnNavigate non-null, so Navigate can invoke it without a check.
        OnNavigate += (float _) => { return; };
    }

    void Start()
    {
        Levels = transform.GetComponentsInChildren<Level>();
        SaveSystem.OnExit += LevelNavigatorSaveData;

        // Init Navigator attributes
        navWidth = padding * (Levels.Length - 1);
        // For example, 5 levels with padding 50 give navWidth 200, so the levels sit at x = -100,
        // -50, 0, 50 and 100, centred on the strip.
        navHalfWidth = navWidth / 2;

        for (int i = 0; i < Levels.Length; i++)
        {
            Level level = Levels[i];

            level.transform.localPosition = new Vector3(-navHalfWidth + i * padding, 0, 0);

            level.levelId = i;

            level.OnDeselect();
        }

        GameData data = LevelNavigatorLoadData(SaveSystem.loadData);

        try
        {
            // First throws when no level has the saved name, and the catch falls back to the first
            // level.
            currentLevel = Levels.First(l => l.name == data.level);
        }
        catch
        {
            currentLevel = Levels[0];
        }

        int index = Array.IndexOf(Levels, currentLevel);
        // When the saved level is the first or the last, the strip is centred on its neighbour
        // rather than on the level itself.
        if (index == Levels.Count() - 1)
        { 
            endPos = -Levels[index - 1].transform.localPosition.x;
        }
        else if (index == 0)
        {
            endPos = -Levels[1].transform.localPosition.x;
        }
        else
        {
            endPos = -currentLevel.transform.localPosition.x;
        }
    }

    void Update()
    {
        Navigate();
    }

    void LevelNavigatorSaveData()
    {
        try
        {
            SaveSystem.saveData.level = currentLevel.name;
        }
        catch { }
    }

    GameData LevelNavigatorLoadData(GameData gameData)
    {
        if (gameData != null) { return gameData; }

        GameData data = new GameData();
        data.level = Levels[0].name;

        return data;
    }

    public void NavigateToLevel(int levelIndex)
    {
        Level nextLevel = Levels[levelIndex];
        
        startPos = Strip.transform.localPosition.x;
        endPos = -nextLevel.transform.localPosition.x;
        handle = 0;
        
        // Re-selecting the current level skips OnDeselect, so it is not shrunk before being
        // enlarged again.
        if (currentLevel.levelId != nextLevel.levelId)
        {
            currentLevel.OnDeselect();
        }
        nextLevel.OnSelect();
        currentLevel = nextLevel;

        UIManager.singelton.SetText("level_text", currentLevel.levelName);
        SoundPlayer.singelton.PlaySound("switch");

        ScoreSystem.singelton.ShowLockIcon();
    }

    public void NavigateToLevel(string levelName)
    {
        NavigateToLevel(Array.IndexOf(Levels, Levels.First((l) => l.name == levelName)));
    }

    public void NavigateToCurrentLevel()
    {
        NavigateToLevel(Array.IndexOf(Levels, currentLevel));
    }

    void Navigate()
    {
        if (!allowNavigate) { return; }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            float tx = touch.deltaPosition.x;

            if (touch.phase == TouchPhase.Began)
            {
                touchSum = 0;
                targetLevel = currentLevel.levelId;
            }

            touchSum += tx;

            // Each time the accumulated horizontal drag reaches navStep, the target moves one
            // level against the drag sign. With navStep 20, deltas of 8, 7 and 6 sum to 21, so a
            // rightward drag steps to the previous level and the sum restarts.
            if (Mathf.Abs(touchSum) >= navStep)
            {
                targetLevel -= System.Math.Sign(touchSum);
                OnNavigate(System.Math.Sign(touchSum));

                touchSum = 0;

                targetLevel = Mathf.Clamp(targetLevel, 0, (Levels.Length - 1));

                NavigateToLevel(targetLevel);
            }
        }

        // The strip moves 30% of the remaining gap each frame, and SyncTransforms then pushes the
        // moved transforms to 2D physics.
        Strip.localPosition = Vector2.Lerp(Strip.localPosition, new Vector2(endPos, Strip.localPosition.y), .3f);
        Physics2D.SyncTransforms();
    }

    public void PlayLevel()
    {
        if (currentLevel.locked)
        {
            SoundPlayer.singelton.PlaySound("popUp");
            return;
        }

        // The level is detached first because deactivating Strip would also deactivate it as a
        // child.
        currentLevel.transform.SetParent(null);
        Strip.gameObject.SetActive(false);
        allowNavigate = false;

        currentLevel.EnterPlayMode();
        UIManager.singelton.SwitchCanvas("play");
    }

    public void ExitLevel()
    {
        currentLevel.transform.SetParent(Strip);
        Strip.gameObject.SetActive(true);
        allowNavigate = true;

        currentLevel.ExitPlayMode();
        NavigateToLevel(currentLevel.levelId);
    }

    public void ReplayLevel()
    {
        currentLevel.Replay();
    }

    public void AllowNavigate(bool allow)
    {
        allowNavigate = allow;
    }
}
