/*
 * One entry in the skin list. UpdateItemData stores a SkinDef with its open flags and sets the
 * sprite, lock icon and ad badge. A Button added in Start forwards clicks to
 * SkinMediator.instance.SelectItem. OnSelectItem toggles the highlight image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : MonoBehaviour {

    public Image skinImg;
    public Image lockImg;
    public SkinDef skinItem;
    public Image selectImg;
    public GameObject AdContent;
    public bool isOpen;
    public bool isAdOpen;

    public void UpdateItemData(SkinDef skinItem, bool isOpen, bool isAdOpen) {
        this.skinItem = skinItem;
        this.isOpen = isOpen;
        this.isAdOpen = isAdOpen;

        string imgName = "skin";
        string imgPath = "MyImg/CarSkin/" + skinItem.Id + "/" + imgName;
        Sprite spr = Util.GetSpritePrefabs(skinItem.Id + imgName, imgPath);
        skinImg.sprite = spr;

        // There are three states. Open and ad-opened hides the ad badge, and open but not
        // ad-opened shows it. Locked shows the lock and hides the badge. The skin image stays
        // enabled in every case.
        if (isOpen) {
            skinImg.enabled = true;
            lockImg.enabled = false;
            if (isAdOpen) {
                AdContent.SetActive(false);
            } else {
                AdContent.SetActive(true);
            }
        } else {
            skinImg.enabled = true;
            lockImg.enabled = true;
            AdContent.SetActive(false);
        }
    }

    private void OnClick () {
        SkinMediator.instance.SelectItem(this);
    }

    public void OnSelectItem (bool isSelect) {
        if (isSelect) {
            selectImg.enabled = true;
        } else {
            selectImg.enabled = false;
        }
    }

    void Start () {
        // The Button is added in Start, so the item ignores clicks until Start has run.
        gameObject.AddComponent<Button>().onClick.AddListener(OnClick);
    }
	
	void Update () {
		
	}
}
