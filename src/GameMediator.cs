using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GameMediator : EventMediator {
    public static GameMediator instance;

    [Inject]
    public GameView view { get; set; }
    [Inject]
    public PlayerManager model { get; set; }

    public override void OnRegister() {
        instance = this;
        view.Init();
        view.dispatcher.AddListener(GameView.Event_OnPauseBtnClick, OnPauseBtnClick);
        dispatcher.AddListener(ApplicationCmd.MainGame_UpdateSkin, OnUpdateSkin);
        dispatcher.AddListener(ApplicationCmd.StartMediatorShow, view.OnShowStartGame);
        // The start screen is not part of this code, so a new game starts at once.
        ClearRecoverGame();
    }

    private void OnPauseBtnClick() {
        dispatcher.Dispatch(ApplicationCmd.MainGame_ShowPauseUI);
    }

    private void OnUpdateSkin(IEvent payload) {
        view.UpdateSkin(GameDefManager.INSTANCE.GetSkinDefById((int)payload.data));
    }

    //开始新游戏
    public void ClearRecoverGame() {
        view.UpdateScoreLabValue(0, model.Player.HighScore);
        view.UpdateLevel(1);
        view.UpdateExpValue(0);
        view.ChangeMultiplier(1);
        view.UpdateSkin(GameDefManager.INSTANCE.GetSkinDefById(model.Player.CurSkinId));
        view.OnEnterGame();
    }

    public void RecoverGame() {
        view.OnEnterGame();
    }

    public void OnHide() {
        view.OnHide();
    }
}
