using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Unity's part: builds the scene in code as Unity would load it, records the game's events and
/// passes clicks on.
/// </summary>
public static class Scene {
    public static GameObject root;
    public static ApplicationContext context;
    public static List<IEvent> events = new List<IEvent>();

    public static void Load() {
        // A scene loaded before this one is left behind, inactive.
        root?.SetActive(false);
        Screen.width = 720;
        Screen.height = 1280;
        root = new GameObject("ApplicationRoot");
        context = (ApplicationContext)root.AddComponent<ApplicationRoot>().context;
        events.Clear();
        foreach (Type type in new[] { typeof(ApplicationCmd), typeof(RedGift.RedGiftEvents) })
            foreach (object evt in Enum.GetValues(type))
                context.dispatcher.AddListener(evt, (IEvent payload) => events.Add(payload));
        Add(root, "Main Camera", typeof(Camera)).tag = "MainCamera";
        GameObject canvas = Add(root, "Canvas", typeof(Canvas));
        canvas.tag = "CanvasGame";

        // Each view is built inactive and activated once its fields are set, so that it registers.
        GameObject game = Add(canvas, "GameView");
        game.SetActive(false);
        foreach (string path in new[] { "TopUI/PauseBtn", "TopUI/ScoreBg", "TopUI/HighScoreBg", "TopUI/Multiplier", "ProgressBar/Min", "ProgressBar/Max", "ProgressBar/Bar",
                "RefreshBtn/Refresh", "RefreshBtn/RefreshBg", "RollbackBtn/Rollback", "RollbackBtn/RollbackBg", "DiscardBtn/Discard", "DiscardBtn/DiscardAd1", "DiscardBtn/DiscardAd2" })
            Add(game, path, typeof(Image));
        foreach (string path in new[] { "TopUI/ScoreBg/Scorelab", "TopUI/HighScoreBg/HighScorelab", "TopUI/Multiplier/MultiplierLab", "ProgressBar/Min/Lab", "ProgressBar/Max/Lab",
                "RefreshBtn/RefreshLab", "RollbackBtn/RollbackLab" })
            Add(game, path, typeof(Text));
        GameObject hand = Add(game, "HandGuide", typeof(Animation));
        hand.SetActive(false);
        game.AddComponent<GameView>().HandGuide = hand;
        game.SetActive(true);

        GameObject pause = Add(canvas, "PauseView");
        pause.SetActive(false);
        PauseView pauseView = pause.AddComponent<PauseView>();
        pauseView.bgImg = Add(pause, "bgImg", typeof(Image));
        pauseView.startGame = Add(pause, "startGame", typeof(Image));
        pauseView.startNewGameBtn = Add(pause, "startNewGameBtn", typeof(Image));
        pauseView.returnMian = Add(pause, "returnMian", typeof(Image));
        pauseView.skinBtn = Add(pause, "skinBtn", typeof(Image));
        pauseView.volumeBtn = Add(pause, "volumeBtn", typeof(Image));
        pauseView.NativeAd = Add(pause, "NativeAd");
        RectTransform ad = pauseView.NativeAd.GetComponent<RectTransform>();
        ad.position = new Vector3(360, 400, 0);
        ad.sizeDelta = new Vector2(600, 300);
        pause.SetActive(true);
        pause.SetActive(false);

        GameObject card = Add(canvas, "NewCardView");
        card.SetActive(false);
        NewCardView cardView = card.AddComponent<NewCardView>();
        cardView.CardImg = Add(card, "CardImg", typeof(Image)).GetComponent<Image>();
        cardView.openCondition = Add(card, "openCondition", typeof(Text)).GetComponent<Text>();
        cardView.AdBtn = Add(card, "AdBtn", typeof(Image));
        cardView.closeBtn = Add(card, "closeBtn", typeof(Image));
        card.SetActive(true);
        card.SetActive(false);

        GameObject skin = Add(canvas, "SkinView");
        skin.SetActive(false);
        SkinView skinView = skin.AddComponent<SkinView>();
        skinView.items = new SkinItem[4];
        for (int i = 0; i < 4; i++) {
            GameObject entry = Add(skin, "SkinItem" + (i + 1), typeof(Image));
            SkinItem item = skinView.items[i] = entry.AddComponent<SkinItem>();
            item.skinImg = Add(entry, "skinImg", typeof(Image)).GetComponent<Image>();
            item.lockImg = Add(entry, "lockImg", typeof(Image)).GetComponent<Image>();
            item.selectImg = Add(entry, "selectImg", typeof(Image)).GetComponent<Image>();
            item.selectImg.enabled = false;
            item.AdContent = Add(entry, "AdContent", typeof(Image));
        }
        skin.SetActive(true);
    }

    /// <summary>
    /// Finds or makes each object along the path under parent, and adds the components to the last.
    /// </summary>
    public static GameObject Add(GameObject parent, string path, params Type[] components) {
        foreach (string name in path.Split('/')) {
            Transform child = parent.transform.Find(name);
            if (child == null) {
                child = new GameObject(name).transform;
                child.SetParent(parent.transform);
            }
            parent = child.gameObject;
        }
        foreach (Type type in components) parent.AddComponent(type);
        return parent;
    }

    /// <summary>
    /// The first active object of that name, depth first.
    /// </summary>
    public static GameObject Find(GameObject go, string name) {
        if (!go.activeInHierarchy) return null;
        if (go.name == name) return go;
        foreach (Transform child in go.transform.children) {
            GameObject found = Find(child.gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// Clicks the first active object of that name: the first Button on it or on its parents
    /// takes the click, as Unity's event system passes it up. False when there is no such object.
    /// </summary>
    public static bool Click(string name) {
        GameObject go = Find(root, name);
        if (go == null) return false;
        for (Transform t = go.transform; t != null; t = t.parent) {
            Button button = t.GetComponent<Button>();
            if (button != null) {
                button.onClick.Invoke();
                break;
            }
        }
        return true;
    }
}
