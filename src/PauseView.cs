/*
 * Pause screen view. Init wires five buttons at runtime: four only dispatch event names for
 * PauseMediator, while the volume button toggles mute itself and redraws its icon. EnterGame shows
 * the screen and syncs the icon to AudioManager's current mute state, so the icon matches even if
 * mute changed elsewhere. Init also stretches the background to the screen size.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class PauseView : View {
    //派发事件
    internal const string Event_Click_Start = "Click_Start";
    internal const string Event_Click_OnReturnMian = "OnReturnMian";
    internal const string Event_Click_StartNewGame = "startNewGame";
    internal const string Event_Click_SkinOpen = "SkinOpen";

    [Inject]
    public IEventDispatcher dispatcher { get; set; }

    public GameObject startGame;
    public GameObject returnMian;
    public GameObject volumeBtn;
    public GameObject skinBtn;
    public GameObject startNewGameBtn;
    public GameObject bgImg;
    public GameObject NativeAd;

    internal void Init() {
        startGame.AddComponent<Button>().onClick.AddListener(OnStartGame);
        returnMian.AddComponent<Button>().onClick.AddListener(OnReturnMian);
        volumeBtn.AddComponent<Button>().onClick.AddListener(OnVolume);
        skinBtn.AddComponent<Button>().onClick.AddListener(OnSkin);
        startNewGameBtn.AddComponent<Button>().onClick.AddListener(startNewGame);
        // Sets sizeDelta to the pixel width and height once, at Init, so a later resolution change
        // is not reflected.
        bgImg.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
    }

    public void EnterGame() {
        gameObject.SetActive(true);
        UpdateMusicStage();
    }

    private void OnStartGame () {
        dispatcher.Dispatch(Event_Click_Start);
    }
    //返回首页
    private void OnReturnMian () {
        dispatcher.Dispatch(Event_Click_OnReturnMian);
    }
    //设置
    private void OnVolume() {
        // Passes the current mute flag to SwitchMuteState. UpdateMusicStage then rereads IsMute
        // rather than assuming the toggle's result.
        AudioManager.Instance.SwitchMuteState(AudioManager.Instance.IsMute);
        UpdateMusicStage();
    }
    public void UpdateMusicStage () {
        bool isMute = AudioManager.Instance.IsMute;
        string stageName = "volume";
        if (isMute) {
            stageName = "volume1";
        }
        // Muted gives "MyImg/UI/PauseUI/volume1" with key "cardvolume1". Unmuted gives
        // "MyImg/UI/PauseUI/volume" with key "cardvolume".
        string imgPath = "MyImg/UI/PauseUI/" + stageName;
        Sprite spr = Util.GetSpritePrefabs("card" + stageName, imgPath);
        volumeBtn.GetComponent<Image>().sprite = spr;
    }
    //皮肤
    private void OnSkin() {
        dispatcher.Dispatch(Event_Click_SkinOpen);
    }
    //开始新游戏
    private void startNewGame() {
        dispatcher.Dispatch(Event_Click_StartNewGame);
    }



    public void OnHide () {
        gameObject.SetActive(false);
    }
}
