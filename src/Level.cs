/*
 * Drives one level's lifecycle: selection on the navigator strip, entering and leaving play,
 * replay, win and loss. Each of these changes scale, post-processing colours, UI canvases and
 * sounds through shared singletons. Awake wires Select and Deselect into the public OnSelect and
 * OnDeselect actions, which LevelNavigator invokes. EnterPlayMode and ExitPlayMode bracket a game
 * run by the sibling DefaultLevelRule. WinLevel sets isWon, which the next LostLevel call consumes
 * instead of showing the loss screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
    [SerializeField]
    Rigidbody2D pieceRb;
    [SerializeField]
    RotateObject map;
    [Space(10)]
    [SerializeField]
    float itemSmallScale = .1f;
    [SerializeField]
    float itemHugeScacle = .5f;
    [SerializeField]
    float itemPlaySacle = 1;
    [SerializeField]
    public string levelName;
    [SerializeField]
    string book;
    [SerializeField]
    string quote;
    [Header("normal")]
    [SerializeField]
    public Color colorFilter;
    [SerializeField]
    public Vector4 lift;
    [SerializeField]
    public Color UIColor;
    [Header("win")]
    [SerializeField]
    string winQuote;
    [SerializeField]
    Color winColorFilter;
    [SerializeField]
    Vector4 winLift;
    [SerializeField]
    Color winUIColor;
    [Header("loss")]
    [SerializeField]
    protected Color lossColorFilter;
    [SerializeField]
    protected Vector4 lossLift;
    [SerializeField]
    protected Color lossUIColor;
    [SerializeField]
    Button levelButton;
    [NonSerialized]
    public int levelId = 0;
    [NonSerialized]
    public NavigatorItem navigatorItem;
    [NonSerialized]
    public DefaultLevelRule defaultLevelRule;
    [NonSerialized]
    public Action OnSelect;
    [NonSerialized]
    public Action OnDeselect;
    [NonSerialized]
    public bool locked;
    LevelScore levelScore;
    protected bool isWon;

    /// <summary>
    /// Sibling components are fetched here, so NavigatorItem, DefaultLevelRule and LevelScore must
    /// sit on the same GameObject; LevelScore also adds its own handler to OnSelect.
    /// </summary>
    void Awake()
    {
        navigatorItem = GetComponent<NavigatorItem>();
        defaultLevelRule = GetComponent<DefaultLevelRule>();
        levelScore = GetComponent<LevelScore>();

        OnSelect += Select;
        OnDeselect += Deselect;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Tapping the level that is already current starts it; any other level is first scrolled to
    /// and selected.
    /// </summary>
    public void NavigateToThis()
    {
        if (this == LevelNavigator.singelton.currentLevel)
        {
            LevelNavigator.singelton.PlayLevel();
        }
        else
        {
            LevelNavigator.singelton.NavigateToLevel(levelId);
        }
    }

    void Select()
    {
        navigatorItem.Rescale(itemHugeScacle);
        SetGameColor(lift, colorFilter, UIColor);
    }

    void Deselect()
    {
        navigatorItem.Rescale(itemSmallScale);
    }

    public void EnterPlayMode()
    {
        // A locked level ignores the request and leaves the map, scale and button unchanged.
        if (locked) { return; }

        map.rotate = true;
        navigatorItem.Rescale(itemPlaySacle);    
        defaultLevelRule.BeginGame();
        
        SoundPlayer.singelton.PlaySound("enter");
        // The button stays disabled until ExitPlayMode turns it back on.
        levelButton.interactable = false;
    }

    public void ExitPlayMode()
    {
        map.rotate = false;
        defaultLevelRule.Reset();

        PostChanger.singelton.BlurOut();

        levelButton.interactable = true;
    }

    /// <summary>
    /// Reset runs before BeginGame so a replay starts from the initial rule state; both result
    /// canvases and their quotes are then cleared and the normal colours restored.
    /// </summary>
    public virtual void Replay()
    {
        defaultLevelRule.Reset();
        defaultLevelRule.BeginGame();

        UIManager.singelton.HideCanvas("win");
        UIManager.singelton.HideCanvas("loss");

        UIManager.singelton.SetText("winQuote_text", "");
        UIManager.singelton.SetText("lossQuote_text", "");

        SetGameColor(lift, colorFilter, UIColor);
        PostChanger.singelton.BlurOut();
    }

    public void WinLevel()
    {
        UIManager.singelton.ShowCanvas("win");
        UIManager.singelton.SetText("winQuote_text", winQuote);

        PostChanger.singelton.BlurIn();
        SetGameColor(winLift, winColorFilter, winUIColor);

        SoundPlayer.singelton.PlaySound("win");
        
        levelScore.TakeReward();
        // Set after the reward so that the next LostLevel call only clears it.
        isWon = true;
    }

    public virtual void LostLevel(string quote)
    {
        // A loss reported after a win only clears the flag and returns, so the win screen stays; a
        // later loss is shown normally.
        if (isWon)
        {
            isWon = false;
            return; 
        }
        UIManager.singelton.ShowCanvas("loss");

        PostChanger.singelton.BlurIn();

        UIManager.singelton.SetText("lossQuote_text", quote);
        SetGameColor(lossLift, lossColorFilter, lossUIColor);

        SoundPlayer.singelton.PlaySound("fail");
    }

    protected void SetGameColor(Vector4 lift, Color filter, Color ui)
    {
        PostChanger.singelton.ChangeLift(lift);
        PostChanger.singelton.ChangeFilter(filter);
        PostChanger.singelton.ChangeUIColor(ui);
    }

    public void SetLevelRotation(bool allow)
    {
        map.rotate = allow;
    }

}
