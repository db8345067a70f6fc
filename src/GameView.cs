/*
 * Drives the in-game screen under the StrangeIoC mediation pattern. Init looks up child objects by
 * fixed hierarchy names, caches their Text and Image components, and adds Button components whose
 * clicks become string events sent through the injected dispatcher. The update methods then write
 * scores, level, progress and per-button counters into those cached widgets; the counter methods
 * swap icons loaded through Util.GetSpritePrefabs. UpdateSkin recolours the cached backgrounds
 * from hex strings. Init must run before any update method, because those read the fields it
 * fills, and the screen stays hidden until OnEnterGame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GameView : View
{
    /// <summary>
    /// Filled by the injection binder; each click handler sends only its event name through it,
    /// with no payload.
    /// </summary>
    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    /// <summary>
    /// Listeners must match these strings exactly.
    /// </summary>
    internal const string Event_Click_Start = "Click_Start";
    internal const string Event_OnPauseBtnClick = "Event_OnPauseBtnClick";
    internal const string Event_OnRefreshClick = "Event_OnRefreshClick";
    internal const string Event_OnRollbackClick = "Event_OnRollbackClick";
    internal const string Event_OnDiscardClick = "Event_OnDiscardClick";

    private GameObject redpacketBtn;

    /// <summary>
    /// These arrays and the prefab and content fields below are not assigned in Init, so they keep
    /// whatever the inspector gave them.
    /// </summary>
    public Transform[] cardSlots = new Transform[4];
    public Transform[] cardSpawn = new Transform[2];
    public Text scoreLab;
    public Text highScorelab;
    private GameObject pauseBtn;
    public Text curLevel;
    public Text nextLevel;
    private GameObject refreshBtn;
    private GameObject rollbackBtn;
    private Image refreshImg;
    private Image rollbackImg;
    public Image discardImg;
    public Image discardImgBar1;
    public Image discardImgBar2;
    public GameObject cardPrefabs;
    public GameObject cardMultiplierPrefabs;
    public GameObject cardSlotsContent;
    public GameObject cardSpawnContent;
    public Image bar;
    public Text refreshLab;
    public Text rollbackLab;
    public Text multiplierLab;
    public GameObject multiplierUI;

    /// <summary>
    /// Background images cached so that UpdateSkin can recolour them.
    /// </summary>
    private Image _scoreBg;
    private Image _highScoreBg;
    private Image _curLevelBg;
    private Image _nextLevelBg;
    private Image _pauseBg;
    private Image _multiplierBg;
    private Image _refreshBg;
    private Image _rollbackBg;
    /// <summary>
    /// Init does not look this up, so it must come from the inspector before OnShowGuide or
    /// OnHidGuide runs.
    /// </summary>
    public GameObject HandGuide;

    internal void Init()
    {
        // Hiding first does not hinder the lookups below, because Transform.Find also searches
        // inactive children.
        this.gameObject.SetActive(false);

        // Paths are relative to this object. If a child is renamed or moved, Find returns null and
        // the following .gameObject throws, which leaves Init half done.
        pauseBtn = gameObject.transform.Find("TopUI").Find("PauseBtn").gameObject;
        // The Button is added at runtime, so the scene object needs only its Image. The delegate
        // forwards to the private handler.
        pauseBtn.AddComponent<Button>().onClick.AddListener(delegate { OnPauseBtnClick(); });
        _pauseBg = gameObject.transform.Find("TopUI").Find("PauseBtn").gameObject.GetComponent<Image>();
        // Public label and image fields are overwritten here, replacing any inspector value.
        scoreLab = gameObject.transform.Find("TopUI").Find("ScoreBg").Find("Scorelab").gameObject.GetComponent<Text>();
        highScorelab = gameObject.transform.Find("TopUI").Find("HighScoreBg").Find("HighScorelab").gameObject.GetComponent<Text>();
        _scoreBg = gameObject.transform.Find("TopUI").Find("ScoreBg").gameObject.GetComponent<Image>();
        _highScoreBg = gameObject.transform.Find("TopUI").Find("HighScoreBg").gameObject.GetComponent<Image>();
        curLevel = gameObject.transform.Find("ProgressBar").Find("Min").Find("Lab").gameObject.GetComponent<Text>();
        nextLevel = gameObject.transform.Find("ProgressBar").Find("Max").Find("Lab").gameObject.GetComponent<Text>();
        bar = gameObject.transform.Find("ProgressBar").Find("Bar").gameObject.GetComponent<Image>();
        _curLevelBg = gameObject.transform.Find("ProgressBar").Find("Min").gameObject.GetComponent<Image>();
        _nextLevelBg = gameObject.transform.Find("ProgressBar").Find("Max").gameObject.GetComponent<Image>();

        multiplierUI= gameObject.transform.Find("TopUI").Find("Multiplier").gameObject;
        multiplierLab = gameObject.transform.Find("TopUI").Find("Multiplier").Find("MultiplierLab").gameObject.GetComponent<Text>();

        refreshBtn = gameObject.transform.Find("RefreshBtn").gameObject;
        refreshImg = gameObject.transform.Find("RefreshBtn").Find("Refresh").gameObject.GetComponent<Image>();
        refreshBtn.AddComponent<Button>().onClick.AddListener(delegate { OnRefreshClick(); });
        refreshLab = gameObject.transform.Find("RefreshBtn").Find("RefreshLab").gameObject.GetComponent<Text>();
        _refreshBg = gameObject.transform.Find("RefreshBtn").Find("RefreshBg").gameObject.GetComponent<Image>();

        rollbackBtn = gameObject.transform.Find("RollbackBtn").gameObject;
        rollbackImg = gameObject.transform.Find("RollbackBtn").Find("Rollback").gameObject.GetComponent<Image>();
        rollbackBtn.AddComponent<Button>().onClick.AddListener(delegate { OnRollbackClick(); });
        rollbackLab = gameObject.transform.Find("RollbackBtn").Find("RollbackLab").gameObject.GetComponent<Text>();
        _rollbackBg = gameObject.transform.Find("RollbackBtn").Find("RollbackBg").gameObject.GetComponent<Image>();
        // The discard button object itself is not kept, only its icon and the two ad bars.
        gameObject.transform.Find("DiscardBtn").gameObject.AddComponent<Button>().onClick.AddListener(delegate { OnDiscardClick(); });
        discardImg = gameObject.transform.Find("DiscardBtn").Find("Discard").gameObject.GetComponent<Image>();
        discardImgBar1 = gameObject.transform.Find("DiscardBtn").Find("DiscardAd1").gameObject.GetComponent<Image>();
        discardImgBar2 = gameObject.transform.Find("DiscardBtn").Find("DiscardAd2").gameObject.GetComponent<Image>();
        _multiplierBg = gameObject.transform.Find("TopUI").Find("Multiplier").gameObject.GetComponent<Image>();
    }

    public void OnEnterGame()
    {
        this.gameObject.SetActive(true);
    }

    public void OnHide()
    {
        this.gameObject.SetActive(false);
    }

    public void OnShowGuide()
    {
        this.HandGuide.SetActive(true);
        // Needs an Animation component on HandGuide and plays its default clip each time the guide
        // is shown.
        this.HandGuide.GetComponent<Animation>().Play();
    }

    public void OnHidGuide()
    {
        this.HandGuide.SetActive(false);
    }

    private void OnPauseBtnClick()
    {
        dispatcher.Dispatch(Event_OnPauseBtnClick);
    }

    private void OnRefreshClick()
    {
        dispatcher.Dispatch(Event_OnRefreshClick);
    }

    private void OnRollbackClick()
    {
        dispatcher.Dispatch(Event_OnRollbackClick);
    }

    private void OnDiscardClick()
    {
        dispatcher.Dispatch(Event_OnDiscardClick);
    }

    internal void UpdateExpValue(float value)
    {
        Mathf.Clamp(value, 0f, 1f);
        // Expects a fraction where 0 is empty and 1 is full; for example, 0.25 fills a quarter of
        // the bar.
        bar.fillAmount = value;
    }

    internal void UpdateScoreLabValue(int value, int highS)
    {
        scoreLab.text = value.ToString();
        highScorelab.text = highS.ToString();
    }

    internal void UpdateLevel(int value)
    {
        curLevel.text = value.ToString();
        // The next level is always shown as the current one plus one; for example, 4 displays 4
        // and 5.
        nextLevel.text = (value + 1).ToString();
    }
    /// <summary>
    /// A positive count shows the plain rollback icon with the count. Zero or negative shows the
    /// rollback_ad icon with an empty label. The icon name is also the last part of the resource
    /// path.
    /// </summary>
    public void ChageRocky(int value)
    {
        string iconName = "rollback_ad";
        if (value > 0)
        {
            iconName = "rollback";
            rollbackLab.text = value.ToString();
        }
        else
        {
            iconName = "rollback_ad";
            rollbackLab.text = "";
        }
        string dataPath = "MyImg/UI/gameUI/" + iconName;
        Sprite sp = Util.GetSpritePrefabs(iconName, dataPath);
        rollbackImg.sprite = sp;
    }

    /// <summary>
    /// Same scheme as ChageRocky, applied to the refresh widgets: a positive count shows refresh
    /// with the number, otherwise refresh_ad and a blank label.
    /// </summary>
    public void ChageUndo(int value)
    {
        string iconName = "rollback_ad";
        if (value > 0)
        {
            iconName = "refresh";
            refreshLab.text = value.ToString();
        }
        else
        {
            refreshLab.text = "";
            iconName = "refresh_ad";
        }
        string dataPath = "MyImg/UI/gameUI/" + iconName;
        Sprite sp = Util.GetSpritePrefabs(iconName, dataPath);
        refreshImg.sprite = sp;
    }
    /// <summary>
    /// Three states. A value of 2 or more shows the plain icon with both ad bars off. A value of 1
    /// shows discard_ad1 with the first bar on. A value of 0 or below shows discard_ad2 with both
    /// bars on.
    /// </summary>
    public void ChageDiscard(int value)
    {
        string iconName = "";
        if (value >= 2)
        {
            iconName = "discard";
            this.discardImgBar1.enabled = false;
            this.discardImgBar2.enabled = false;
        }
        else if (value == 1)
        {
            iconName = "discard_ad1";
            this.discardImgBar1.enabled = true;
            this.discardImgBar2.enabled = false;
        }
        else
        {
            iconName = "discard_ad2";
            this.discardImgBar1.enabled = true;
            this.discardImgBar2.enabled = true;
        }
        string dataPath = "MyImg/UI/gameUI/" + iconName;
        Sprite sp = Util.GetSpritePrefabs(iconName, dataPath);
        discardImg.sprite = sp;
    }
    /// <summary>
    /// Only hides this screen, the same as OnHide.
    /// </summary>
    public void OnShowStartGame()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Values of 1 or less hide the multiplier badge without clearing its label; for example, 3
    /// shows it with "x 3".
    /// </summary>
    public void ChangeMultiplier(int value)
    {
        if (value <= 1)
        {
            multiplierUI.SetActive(false);
        }
        else
        {
            multiplierUI.SetActive(true);
            multiplierLab.text = "x " + value;
        }
    }
    /// <summary>
    /// Each SkinDef colour string is expected without a leading '#', which is prepended here. One
    /// colour can serve several widgets: the min level colour goes to both the bar and the current
    /// level background, and the number colour goes to the score, high score and pause backgrounds.
    /// </summary>
    public void UpdateSkin(SkinDef skinDef)
    {
        Color colour;
        ColorUtility.TryParseHtmlString("#" + skinDef.minLvColour, out colour);
        bar.color = colour;
        _curLevelBg.color = colour;
        Color colour2;
        ColorUtility.TryParseHtmlString("#" + skinDef.maxLvColor, out colour2);
        _nextLevelBg.color = colour2;
        Color colour3;
        ColorUtility.TryParseHtmlString("#" + skinDef.numberColour, out colour3);
        _scoreBg.color = colour3;
        _highScoreBg.color = colour3;
        _pauseBg.color = colour3;
        Color colour4;
        ColorUtility.TryParseHtmlString("#" + skinDef.multiplierColour, out colour4);
        _multiplierBg.color = colour4;
        Color colour5;
        ColorUtility.TryParseHtmlString("#" + skinDef.refreshColour, out colour5);
        _refreshBg.color = colour5;
        Color colour6;
        ColorUtility.TryParseHtmlString("#" + skinDef.rollbackColour, out colour6);
        _rollbackBg.color = colour6;
        Color colour7;
        ColorUtility.TryParseHtmlString("#" + skinDef.discardColour, out colour7);
        // The discard colour tints only the two ad bars, not the discard icon.
        discardImgBar1.color = colour7;
        discardImgBar2.color = colour7;
    }
}
