/*
 * Mediates a new-skin card popup. The MainGame_ShowNewCardUI event shows the view for a skin id.
 * An ad click requests a rewarded ad whose callback unlocks and equips that skin after a
 * 0.2-second delay. Closing instead stores the id in NotAlertOpenSkinId and saves. Both exits
 * dispatch MainGame_CloseLevelUp_OpenLvUPUI.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// 新卡
/// </summary>
public class NewCardMediator : EventMediator {

    [Inject]
    public PlayerManager model { get; set; }
    [Inject]
    public NewCardView view { get; set; }
    [Inject]
    public AdsServiceLike ads { get; set; }


    /// <summary>
    /// Skin id of the card on show. OpenCardUI sets it and OnClose and OnPlayerComplete read it, so
    /// it holds whichever id was opened last.
    /// </summary>
    public int curSkinId;

    public override void OnRegister() {
        view.Init();
        view.dispatcher.AddListener(NewCardView.Event_Click_Ad, OnPlayAd);
        view.dispatcher.AddListener(NewCardView.Event_Click_Close, OnClose);
        dispatcher.AddListener(ApplicationCmd.MainGame_ShowNewCardUI, OpenCardUI);
    }

    private void OnClose () {
        model.Player.NotAlertOpenSkinId = curSkinId;
        model.SavePlayerData();
        dispatcher.Dispatch(ApplicationCmd.MainGame_CloseLevelUp_OpenLvUPUI);
    }
    private void OpenCardUI (IEvent payload) {
        // payload.data must be a boxed int, or this cast throws.
        curSkinId = (int)payload.data;
        view.OnShow();
        view.UpdataCardData(curSkinId);
    }
    //-------------播放广告按生成
    public void OnPlayAd() {
        ads.ShowRewarded("OnOpenSkin", OnOpenSkin);
    }
    /// <summary>
    /// Builds an unlocked SkinData (isOpen 1) for curSkinId, equips it and saves. It then
    /// broadcasts the new skin id before hiding the card.
    /// </summary>
    private void OnPlayerComplete() {
        SkinData skinData = new SkinData();
        skinData.skinId = curSkinId;
        skinData.isOpen = 1;
        model.Player.SetSkinData(skinData);
        model.Player.CurSkinId = curSkinId;
        model.SaveModle();
        dispatcher.Dispatch(ApplicationCmd.MainGame_UpdateSkin, model.Player.CurSkinId);
        view.OnHide();
        dispatcher.Dispatch(ApplicationCmd.MainGame_CloseLevelUp_OpenLvUPUI);
    }

    private void OnOpenSkin() {
        // Invoke finds the method by its string name, so renaming OnPlayerComplete means updating
        // this string too.
        Invoke("OnPlayerComplete", 0.2f);
    }
    void Start () {
        
    }
	
	void Update () {
		
	}
}
