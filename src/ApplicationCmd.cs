public enum ApplicationCmd {
    MainGame_ShowNewCardUI,
    MainGame_CloseLevelUp_OpenLvUPUI,
    MainGame_UpdateSkin,
    MainGame_ShowPauseUI,
    StartMediatorShow,
    MainGame_ShowSkinUI,
}
