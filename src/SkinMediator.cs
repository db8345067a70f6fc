using strange.extensions.mediation.impl;

public class SkinMediator : EventMediator {
    public static SkinMediator instance;

    [Inject]
    public SkinView view { get; set; }
    [Inject]
    public PlayerManager model { get; set; }

    private SkinItem selectItem;

    public override void OnRegister() {
        instance = this;
        view.gameObject.SetActive(false);
        dispatcher.AddListener(ApplicationCmd.MainGame_ShowSkinUI, OnShow);
    }

    private void OnShow() {
        view.gameObject.SetActive(true);
        for (int i = 0; i < view.items.Length; i++) {
            SkinDef skinDef = GameDefManager.INSTANCE.skins[i];
            SkinData skinData = model.Player.skinDatas.Find(s => s.skinId == skinDef.Id);
            bool free = skinDef.unlockType != 1 && skinDef.unlockType != 2;
            view.items[i].UpdateItemData(skinDef, free || skinData != null, free || skinData != null && skinData.isOpen == 1);
        }
    }

    public void SelectItem(SkinItem item) {
        if (selectItem != null) {
            selectItem.OnSelectItem(false);
        }
        selectItem = item;
        item.OnSelectItem(true);
        if (item.isOpen && item.isAdOpen) {
            model.Player.CurSkinId = item.skinItem.Id;
            model.SavePlayerData();
            dispatcher.Dispatch(ApplicationCmd.MainGame_UpdateSkin, item.skinItem.Id);
        }
    }
}
