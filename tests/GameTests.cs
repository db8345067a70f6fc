using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's singletons and the stand-in's statics live for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    // Loads the scene for a new player, whose file is saved in a folder of its own.
    static GameView Load() {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Scene.Load();
        return GameMediator.instance.view;
    }

    static void Send(ApplicationCmd cmd, object data) {
        Scene.context.dispatcher.Dispatch(cmd, data);
    }

    static bool Shown(string name) {
        return Scene.Find(Scene.root, name) != null;
    }

    static object[] Events() {
        return Scene.events.Select(e => e.type).ToArray();
    }

    static Color MinLvColour(int skinId) {
        ColorUtility.TryParseHtmlString("#" + GameDefManager.INSTANCE.GetSkinDefById(skinId).minLvColour, out Color colour);
        return colour;
    }

    [Fact]
    public void GameStartsNewWithTheSkinAndPauseOpensTheMenu() {
        GameView view = Load();
        Assert.True(view.gameObject.activeSelf);
        Assert.Equal(new[] { "0", "1", "2" }, new[] { view.scoreLab.text, view.curLevel.text, view.nextLevel.text });
        Assert.Equal(0, view.bar.fillAmount);
        Assert.False(view.multiplierUI.activeSelf);
        Assert.Equal(MinLvColour(1), view.bar.color);
        int discards = 0;
        view.dispatcher.AddListener("Event_OnDiscardClick", () => discards++);
        Scene.Click("Scorelab");
        Scene.Click("Discard");
        Assert.Equal(1, discards);
        Assert.True(Scene.Click("PauseBtn"));
        Assert.True(Shown("PauseView"));
        Assert.Equal(ApplicationCmd.MainGame_ShowPauseUI, Scene.events[0].type);
    }

    [Fact]
    public void ChargesAndMultiplierSwitchIconsAndLabels() {
        GameView view = Load();
        view.ChageDiscard(2);
        Assert.Equal(("MyImg/UI/gameUI/discard", false, false), (view.discardImg.sprite.name, view.discardImgBar1.enabled, view.discardImgBar2.enabled));
        view.ChageDiscard(1);
        Assert.Equal(("MyImg/UI/gameUI/discard_ad1", true, false), (view.discardImg.sprite.name, view.discardImgBar1.enabled, view.discardImgBar2.enabled));
        view.ChageDiscard(0);
        Assert.Equal(("MyImg/UI/gameUI/discard_ad2", true, true), (view.discardImg.sprite.name, view.discardImgBar1.enabled, view.discardImgBar2.enabled));

        UnityEngine.UI.Image rollback = Scene.Find(Scene.root, "Rollback").GetComponent<UnityEngine.UI.Image>();
        UnityEngine.UI.Image refresh = Scene.Find(Scene.root, "Refresh").GetComponent<UnityEngine.UI.Image>();
        view.ChageRocky(3);
        view.ChageUndo(2);
        Assert.Equal(("3", "MyImg/UI/gameUI/rollback", "2", "MyImg/UI/gameUI/refresh"), (view.rollbackLab.text, rollback.sprite.name, view.refreshLab.text, refresh.sprite.name));
        view.ChageRocky(0);
        view.ChageUndo(0);
        Assert.Equal(("", "MyImg/UI/gameUI/rollback_ad", "", "MyImg/UI/gameUI/refresh_ad"), (view.rollbackLab.text, rollback.sprite.name, view.refreshLab.text, refresh.sprite.name));

        view.ChangeMultiplier(3);
        Assert.True(view.multiplierUI.activeSelf);
        Assert.Equal("x 3", view.multiplierLab.text);
        view.ChangeMultiplier(1);
        Assert.False(view.multiplierUI.activeSelf);
    }

    [Fact]
    public void PauseMenuResumesRestartsReturnsAndOpensSkins() {
        GameView view = Load();
        Scene.Click("PauseBtn");
        Assert.Equal(RedGift.RedGiftEvents.NativeAdShowReq, Scene.events[1].type);
        Assert.Equal(new Rect(60, 730, 600, 300), Scene.events[1].data);
        Scene.Click("startGame");
        Assert.True(view.gameObject.activeSelf);
        Assert.False(Shown("PauseView"));
        Assert.Equal(RedGift.RedGiftEvents.NativeAdHideReq, Scene.events.Last().type);

        view.scoreLab.text = "120";
        Scene.Click("PauseBtn");
        Scene.Click("startNewGameBtn");
        Assert.Equal("0", view.scoreLab.text);
        Assert.True(view.gameObject.activeSelf);
        Assert.False(Shown("PauseView"));

        Scene.Click("PauseBtn");
        Scene.events.Clear();
        Scene.Click("returnMian");
        Assert.Equal(new object[] { ApplicationCmd.StartMediatorShow, RedGift.RedGiftEvents.NativeAdHideReq }, Events());
        Assert.False(view.gameObject.activeSelf);
        Assert.False(Shown("PauseView"));

        Send(ApplicationCmd.MainGame_ShowPauseUI, null);
        Scene.events.Clear();
        Scene.Click("skinBtn");
        Assert.Equal(new object[] { RedGift.RedGiftEvents.NativeAdHideReq, ApplicationCmd.MainGame_ShowSkinUI }, Events());
        Assert.Equal(1, Scene.events[1].data);
        Assert.False(view.gameObject.activeSelf);
        Assert.False(Shown("PauseView"));
        Assert.True(Shown("SkinView"));
    }

    [Fact]
    public void VolumeMutesThenUnmutes() {
        Load();
        Scene.Click("PauseBtn");
        UnityEngine.UI.Image icon = Scene.Find(Scene.root, "volumeBtn").GetComponent<UnityEngine.UI.Image>();
        Scene.Click("volumeBtn");
        Assert.Equal((true, 0f, "MyImg/UI/PauseUI/volume1"), (AudioManager.Instance.IsMute, AudioListener.volume, icon.sprite.name));
        Scene.Click("volumeBtn");
        Assert.Equal((false, 1f, "MyImg/UI/PauseUI/volume"), (AudioManager.Instance.IsMute, AudioListener.volume, icon.sprite.name));
    }

    [Fact]
    public void NewSkinPopupIsClosedOrUnlockedByTheAd() {
        GameView view = Load();
        Send(ApplicationCmd.MainGame_ShowNewCardUI, 2);
        NewCardView card = Scene.Find(Scene.root, "NewCardView").GetComponent<NewCardView>();
        Assert.Equal(("等级达到5级", "MyImg/CarSkin/2/skin"), (card.openCondition.text, card.CardImg.sprite.name));
        Scene.Click("closeBtn");
        Assert.False(Shown("NewCardView"));
        Assert.Equal(ApplicationCmd.MainGame_CloseLevelUp_OpenLvUPUI, Scene.events.Last().type);
        Assert.Equal(2, new PlayerManager().Player.NotAlertOpenSkinId);

        Send(ApplicationCmd.MainGame_ShowNewCardUI, 4);
        Assert.Equal("评分达到5000", card.openCondition.text);
        Scene.events.Clear();
        Scene.Click("AdBtn");
        Assert.False(Shown("NewCardView"));
        Assert.Equal(new object[] { ApplicationCmd.MainGame_UpdateSkin, ApplicationCmd.MainGame_CloseLevelUp_OpenLvUPUI }, Events());
        PlayerData saved = new PlayerManager().Player;
        Assert.Equal(4, saved.CurSkinId);
        Assert.Equal(1, saved.skinDatas.Single(s => s.skinId == 4).isOpen);
        Assert.Equal(MinLvColour(4), view.bar.color);
    }

    [Fact]
    public void FreeSkinHasNoConditionAndSkinDataIsReplaced() {
        Load();
        Send(ApplicationCmd.MainGame_ShowNewCardUI, 1);
        Assert.Equal("", Scene.Find(Scene.root, "openCondition").GetComponent<UnityEngine.UI.Text>().text);

        PlayerData player = new PlayerData();
        player.SetSkinData(new SkinData { skinId = 3 });
        player.SetSkinData(new SkinData { skinId = 3, isOpen = 1 });
        Assert.Equal(1, player.skinDatas.Single().isOpen);
    }

    [Fact]
    public void SkinListShowsLocksAndSelectsAnUnlockedSkin() {
        GameView view = Load();
        Scene.Click("PauseBtn");
        Scene.Click("skinBtn");
        SkinItem[] items = SkinMediator.instance.view.items;
        Assert.Equal(new[] { false, true, true, true }, items.Select(i => i.lockImg.enabled));

        Send(ApplicationCmd.MainGame_ShowNewCardUI, 2);
        Scene.Click("AdBtn");
        Send(ApplicationCmd.MainGame_ShowSkinUI, 1);
        Assert.Equal(new[] { false, false, true, true }, items.Select(i => i.lockImg.enabled));
        Scene.Click("SkinItem1");
        Assert.Equal(MinLvColour(1), view.bar.color);
        Scene.Click("SkinItem2");
        Assert.Equal(new[] { false, true, false, false }, items.Select(i => i.selectImg.enabled));
        Assert.Equal(2, new PlayerManager().Player.CurSkinId);
        Assert.Equal(MinLvColour(2), view.bar.color);
    }

    [Fact]
    public void LockedOrUnwatchedSkinIsSelectedButNotUsed() {
        Load();
        SkinMediator.instance.model.Player.SetSkinData(new SkinData { skinId = 4 });
        Send(ApplicationCmd.MainGame_ShowSkinUI, 1);
        SkinItem[] items = SkinMediator.instance.view.items;
        Assert.True(items[3].isOpen && items[3].AdContent.activeSelf);
        Scene.events.Clear();
        Scene.Click("SkinItem3");
        Assert.True(items[2].selectImg.enabled);
        Scene.Click("SkinItem4");
        Assert.True(items[3].selectImg.enabled);
        Assert.Empty(Scene.events);
        Assert.Equal(1, SkinMediator.instance.model.Player.CurSkinId);
    }
}
