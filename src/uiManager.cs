/*
 * Drives the in-game bar. Awake finds the five fixed buttons under mask/root, shows the gold and
 * routes them all to Click, which tells them apart by reference. Item icons are copies of a hidden
 * template, placed under itemRoot and named after their item. Tapping an icon toggles the
 * selection that gameSceneManager keeps. Picking up an item records it in the save store and adds
 * an icon, while initAddItem restores one from a save into gameSceneManager's itemList without
 * saving again. updataItemList rebuilds every icon from that list.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game bar: gold, help, magnifier, volume and home buttons, and one icon per item held.
/// </summary>
public class uiManager : MonoBehaviour
{
    public static uiManager instance;
    //有对话框显示时为true
    public static bool isShowUI;

    private Transform goldBtn;
    private Transform helpBtn;
    private Transform magnifierBtn;
    private Transform voiceBtn;
    private Transform homeBtn;
    //道具栏和隐藏的道具模板（子物体sele标记选中）
    private Transform itemRoot;
    private Transform itemTemp;

    void Awake()
    {
        instance = this;
        // A new scene starts with no dialog up, even if the last one was left with the flag set.
        isShowUI = false;
        Transform root = transform.Find("mask/root");
        goldBtn = root.Find("Button_Gold");
        helpBtn = root.Find("Button_Help");
        magnifierBtn = root.Find("Button_Magnifier");
        voiceBtn = root.Find("Button_Voice");
        homeBtn = root.Find("Button_Home");
        itemRoot = root.Find("itemRoot");
        itemTemp = root.Find("item");
        goldBtn.Find("Text").GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();
        NewEventInterface.AddOnEvent(goldBtn, Click);
        NewEventInterface.AddOnEvent(helpBtn, Click);
        NewEventInterface.AddOnEvent(magnifierBtn, Click);
        NewEventInterface.AddOnEvent(voiceBtn, Click);
        NewEventInterface.AddOnEvent(homeBtn, Click);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Buttons are matched against the fields set in Awake, not by name, so renaming a child
        // only matters for the Find calls there.
        if (tr == goldBtn)
        {
            GameManager.GetInstance().showStore();
        }
        else if (tr == helpBtn)
        {
            GameManager.GetInstance().reqHelp();
        }
        else if (tr == magnifierBtn)
        {
            gameSceneManager.instance.onMagnifierClick();
        }
        else if (tr == voiceBtn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", GameObject.Find("Canvas_ui/Root").transform);
        }
        else if (tr == homeBtn)
        {
            ad_script.GetInstance().hiedBanner();
            // 122 makes the loading scene go home.
            GameManager.cur_level = 122;
            Application.LoadLevelAsync("loading");
        }
    }

    //点道具：选中，再点一次取消
    void itemClick(Transform tr)
    {
        GameObject seleOBJ = gameSceneManager.instance.GetSelectOBJ();
        if (seleOBJ == tr.gameObject)
        {
            gameSceneManager.instance.ClearselectItem(tr.gameObject);
            return;
        }
        // The old marker is hidden before the new one is shown, so at most one "sele" child is
        // visible at a time.
        clearSeleObj(seleOBJ);
        tr.Find("sele").gameObject.SetActive(true);
        gameSceneManager.instance.onSelectItem(tr.gameObject);
    }

    void addIcon(string itemName)
    {
        // The copy keeps the template's inactive state and is shown only after its name and sprite
        // are set. Its name must equal the item name, because deleItem finds it with
        // itemRoot.Find(itemName). Level 3 and "key" load "item3/key"; a null sprite leaves the
        // template's image.
        Transform icon = Instantiate(itemTemp);
        icon.SetParent(itemRoot, false);
        icon.name = itemName;
        Sprite sp = GameManager.GetInstance().loadUISprite("item" + GameManager.cur_level + "/" + itemName);
        if (sp != null)
        {
            icon.GetComponent<Image>().sprite = sp;
        }
        icon.gameObject.SetActive(true);
        NewEventInterface.AddOnEvent(icon, itemClick);
    }

    //读档恢复道具，不再存档
    public void initAddItem(string itemName)
    {
        gameSceneManager.instance.itemList.Add(itemName);
        addIcon(itemName);
    }

    public void addItem(string itemName)
    {
        SQLManager.GetInstance().AddItem(itemName);
        addIcon(itemName);
    }

    //捡起场景里的道具
    public void GetItem(Transform item, string itemName, bool dontDestoryItemByLoad)
    {
        audioManager.GetInstance().PlaySoundEffect("music/getItem");
        // The pickup is marked in the save for the current level before the icon is added. With
        // dontDestoryItemByLoad the scene object is only deactivated; otherwise it is destroyed.
        SQLManager.GetInstance().ChangeGetItemState(itemName, GameManager.cur_level, true);
        addItem(itemName);
        if (dontDestoryItemByLoad)
        {
            item.gameObject.SetActive(false);
        }
        else
        {
            Destroy(item.gameObject);
        }
    }

    public void deleItem(string itemName)
    {
        // The icon goes only when the last use is spent.
        if (SQLManager.GetInstance().UseItem(itemName))
        {
            Transform icon = itemRoot.Find(itemName);
            if (icon != null)
            {
                // DestroyImmediate takes the icon out at once, so a Find or childCount later in
                // the same frame no longer sees it; Destroy would leave it until the frame ends.
                DestroyImmediate(icon.gameObject);
            }
        }
    }

    public void updataItemList()
    {
        // Runs from last to first, because each DestroyImmediate removes a child at once and
        // shifts the indexes after it.
        for (int i = itemRoot.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(itemRoot.GetChild(i).gameObject);
        }
        foreach (string itemName in gameSceneManager.instance.itemList)
        {
            addIcon(itemName);
        }
    }

    public void clearSeleObj(GameObject go)
    {
        // A null go means nothing was selected, and then there is no marker to hide.
        if (go != null)
        {
            go.transform.Find("sele").gameObject.SetActive(false);
        }
    }

    public void showItemRoot()
    {
        itemRoot.gameObject.SetActive(true);
    }

    public void heidItemRoot()
    {
        itemRoot.gameObject.SetActive(false);
    }
}
