/*
 * Acts as the scene hub reached through the static instance. It keeps collected item names in
 * itemList alongside the uiManager display, tracks the selected item, and holds a by-name registry
 * of shared objects. Panel loading and navigation are forwarded to PanelManager. Awake publishes
 * the instance, starts the background music after one second and opens the current world panel;
 * Start refills the item bar from the saved inventory.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;


public class gameSceneManager : MonoBehaviour
{

    public Transform uiRoot;
    public GameObject UIPanel;
    public int cruLevel = 1;

    //获得的道具列表
    public List<string> itemList = new List<string>();

    public Dictionary<string, GameObject> GlobalOBJ = new Dictionary<string, GameObject>();
    private GameObject seleOBJ;

    private GameObject itemShowPanel;

    public static gameSceneManager instance = null;

    public static bool isUIShow;
    private string nowTX;

    void Awake()
    {
        instance = this;
        StartCoroutine(playMainMusic());


        if (GameManager.cur_level != 122)
        {
            string worldName = "world" + GameManager.GetInstance().GetCurWorld();
            showPanel(worldName, false);
            GameManager.GetInstance().loadOver();
        }

    }
    void Start()
    {
        //加载上次保存的道具列表

        ArrayList list = SQLManager.GetInstance().GetInventory();
        for (int i = 0; i < list.Count; i++)
        {
            // Empty saved entries are skipped, and restored names go only to uiManager, not into
            // itemList.
            if ((string)list[i] != string.Empty)
            {
                uiManager.instance.initAddItem((string)list[i]);
            }
        }
    }

    IEnumerator playMainMusic()
    {
        yield return new WaitForSeconds(1f);
        audioManager.GetInstance().PlayMainMuisc("music/mainMusic");
    }

    public void registerGlobalOBJ(string keyName, GameObject obj)
    {
        // The first registration for a key wins; later ones with the same key are ignored rather
        // than throwing.
        if (GlobalOBJ.ContainsKey(keyName))
        {
            return;
        }
        GlobalOBJ.Add(keyName, obj);
    }

    public GameObject FindGlobalOBJ(string keyName)
    {
        if (GlobalOBJ.ContainsKey(keyName))
        {
            return GlobalOBJ[keyName];
        }
        return null;
    }

    void Update()
    {

    }

    public void getItem(string name)
    {
        audioManager.GetInstance().PlaySoundEffect("music/getItem");
        itemList.Add(name);
        uiManager.instance.addItem(name);
    }

    //不播放声音
    public void getItem(string name, bool noSound)
    {
        itemList.Add(name);
        uiManager.instance.addItem(name);
    }

    //道具获取
    public void getItem(Transform item, string itemName, bool dontDestoryItemByLoad = false)
    {
        // Comparing a Unity object with false uses its implicit bool, so this catches both a null
        // and a destroyed uiManager.
        if (uiManager.instance == false)
        {
            print("请初始化uiManager！");
            return;
        }
        itemList.Add(itemName);
        uiManager.instance.GetItem(item, itemName, dontDestoryItemByLoad);
    }


    //加载并显示一个ui
    public GameObject showPanel(string panelName, bool heidLastPanel = false)
    {

        // Panels are loaded from a folder per level; for example, cur_level 3 with itemShow loads
        // from game3/scene/.
        return (GameObject)PanelManager.GetInstance().Load("game" + GameManager.cur_level + "/scene/", panelName, heidLastPanel);
    }

    public void lastPanel(bool showInit = false, bool dele = false)
    {
        PanelManager.GetInstance().lastPanel(showInit, dele);
    }

    public void heidPanel(bool dele = false)
    {
        PanelManager.GetInstance().heidPanel(dele);
    }



    //当前选择的物体获取
    public GameObject GetSelectOBJ()
    {
        return seleOBJ;
    }

    /// <summary> 
    /// 点击放大镜
    /// </summary>
    public void onMagnifierClick()
    {
        if (seleOBJ != null)
        {
            lookItem();
        }
    }

    //看道具
    void lookItem()
    {   

        itemShowPanel = showPanel("itemShow", false);

        if (itemShowPanel != null)
        {
            // The selected object's name goes to the panel's show method via SendMessage, so the
            // viewer knows which item to display.
            itemShowPanel.gameObject.SendMessage("show", seleOBJ.name);
        }

    }



    //使用道具
    public void useItem(string name, bool voide = true)
    {
        if (voide)
            audioManager.GetInstance().PlaySoundEffect("music/useItem");
        // The selection is cleared first, so a following GetSelectOBJ returns null; List.Remove
        // drops only the first matching name.
        onSelectItem(null);
        itemList.Remove(name);
        uiManager.instance.deleItem(name);
    }

    //当选择道具时回传
    public void onSelectItem(GameObject go)
    {
        this.seleOBJ = go;
    }


    public void composeItem(string item1, string item2, string finallyItem)
    {
        // Removes one copy of each ingredient and then refreshes the whole bar, instead of adding
        // and deleting single items.
        itemList.Add(finallyItem);
        itemList.Remove(item1);
        itemList.Remove(item2);
        uiManager.instance.updataItemList();

    }

    //取消道具选择状态
    public void ClearselectItem(GameObject go)
    {
        // The old selection is handed to uiManager before seleOBJ is reset, so these two lines
        // must stay in this order.
        uiManager.instance.clearSeleObj(this.seleOBJ);
        onSelectItem(null);
    }
}
