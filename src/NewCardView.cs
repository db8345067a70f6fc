/*
 * Displays one skin card. UpdataCardData fills the unlock-condition text and card sprite from the
 * skin definition. The two buttons only raise Click_Ad and Click_Close on the view's dispatcher
 * for the mediator to handle.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class NewCardView : View {
    //派发事件
    internal const string Event_Click_Ad = "Click_Ad";
    internal const string Event_Click_Close = "Click_Close";

    [Inject]
    public IEventDispatcher dispatcher { get; set; }


    public Text openCondition;
    public GameObject AdBtn;
    public GameObject closeBtn;
    public Image CardImg;



    /// <summary>
    /// Buttons are added at runtime, so clicks do nothing until the mediator calls this in
    /// OnRegister.
    /// </summary>
    internal void Init() {
        closeBtn.AddComponent<Button>().onClick.AddListener(OnClose);
        AdBtn.AddComponent<Button>().onClick.AddListener(OnAdClick);
    }
	public void UpdataCardData (int skinId) {
        SkinDef skinDef = GameDefManager.INSTANCE.GetSkinDefById(skinId);
        string openStr = "";
        // unlockType 1 reads as a level condition, e.g. parameter 5 gives "等级达到5级". Type 2 reads
        // as a score, and any other type leaves the text empty.
        if (skinDef.unlockType == 1) {
            openStr = "等级达到" + skinDef.unlockParameter + "级";
        } else if (skinDef.unlockType == 2) {
            openStr = "评分达到" + skinDef.unlockParameter;
        }
        openCondition.text = openStr;

        string imgName = "skin";
        // For skinId 3 the path is "MyImg/CarSkin/3/skin" and the key passed is "3skin".
        string imgPath = "MyImg/CarSkin/" + skinId + "/" + imgName;
        Sprite spr = Util.GetSpritePrefabs(skinId + imgName, imgPath);
        CardImg.sprite = spr;
    }
    public void OnClose () {
        // The mediator's OnClose does not hide the view, so the view hides itself here after
        // dispatching.
        dispatcher.Dispatch(Event_Click_Close);
        OnHide();
    }
    public void OnHide() {
        gameObject.SetActive(false);
    }
    public void OnShow() {
        gameObject.SetActive(true);
    }
    public void OnAdClick() {
        dispatcher.Dispatch(Event_Click_Ad);
    }
    void Start () {
		
	}
	
	void Update () {
		
	}
}
