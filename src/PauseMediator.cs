/*
 * Controls the pause screen. MainGame_ShowPauseUI shows the view and requests a native ad placed
 * over the view's NativeAd area. Each of the four button events calls into GameMediator.instance
 * or dispatches a screen change, then hides the view. OnHide pairs every hide with
 * NativeAdHideReq, so the ad is hidden on each exit path.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class PauseMediator : EventMediator {

	[Inject]
    public PlayerManager model { get; set; }

    [Inject]
    public PauseView view { get; set; }

    public override void OnRegister() {
        view.Init();
        view.dispatcher.AddListener(PauseView.Event_Click_Start, OnClickStart);
        view.dispatcher.AddListener(PauseView.Event_Click_OnReturnMian, OnReturnMiant);
        view.dispatcher.AddListener(PauseView.Event_Click_StartNewGame, OnClick_StartNewGame);
        view.dispatcher.AddListener(PauseView.Event_Click_SkinOpen, OnClick_SkinOpen);
        dispatcher.AddListener(ApplicationCmd.MainGame_ShowPauseUI, OnStartGame);
    }

    private void OnStartGame() {
        view.EnterGame();
        
        //显示原生广告
        Canvas cav = GameObject.FindGameObjectWithTag("CanvasGame").GetComponent<Canvas>();
        // Converts the NativeAd RectTransform into an Android-screen rect using the canvas tagged
        // CanvasGame and the main camera. If no object carries that tag, the GetComponent call
        // above throws a NullReferenceException.
        Rect rect = Mmo.GuiUtils.GetRectInCanvas(view.NativeAd.GetComponent<RectTransform>(), cav, Camera.main, Mmo.GuiUtils.SpaceType.AndroidScreen);
        dispatcher.Dispatch(RedGift.RedGiftEvents.NativeAdShowReq, rect);
    }

	private void OnClickStart () {
        GameMediator.instance.RecoverGame();
        OnHide();
    }
    
    private void OnReturnMiant () {
        dispatcher.Dispatch(ApplicationCmd.StartMediatorShow);
        OnHide();
    }
    //开始新游戏
    private void OnClick_StartNewGame () {
        GameMediator.instance.ClearRecoverGame();
        OnHide();
    }
    //皮肤
    public void OnClick_SkinOpen () {
        // The game screen is hidden along with the pause screen before the skin UI is requested.
        GameMediator.instance.OnHide();
        OnHide();
        dispatcher.Dispatch(ApplicationCmd.MainGame_ShowSkinUI, 1);
    }
    private void OnHide () {
        view.OnHide();
        dispatcher.Dispatch(RedGift.RedGiftEvents.NativeAdHideReq);//隐藏原生广告
    }
    void Start () {
		
	}
	
	void Update () {
		
	}
}
