/*
 * Shows a per-level help slideshow: helpPanel pages through sprites loaded from Resources under
 * help/<level>/<page> and remembers the last viewed page per level in PlayerPrefs. Moving forward
 * is gated behind tip unlocks, a 5-gold purchase or the store. Each shown page also takes a
 * caption from readTipData, whose static nested dictionary is filled once from an XML spreadsheet
 * at Resources/Data/config. Captions exist only after a readTipData component has run Start; until
 * then getInfo returns empty strings.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Xml;
using System.Collections.Generic;

public class helpPanel : MonoBehaviour {
    public static helpPanel instance;
    public Transform item1;
    public Transform return_btn;
    public Transform lastBtn;
    public Transform next_btn;
    public Transform jdRoot;
    public Transform root;
   
    /// <summary>
    /// One-based index of the page on screen; it is saved under "new_showPage" plus the level after
    /// each successful step.
    /// </summary>
    private int cur_page;
    private int cur_level;
    /// <summary>
    /// Page count for the current level, set from the table in Start; levels outside 1 to 7 leave
    /// it at 0.
    /// </summary>
    private int maxPag;
    private Text pageInfoText;
	void Start () {
        if (uiManager.instance != null) {
            uiManager.isShowUI = true;
        }
        instance = this;
        // Falls back to page 1 when nothing has been saved for this level yet.
        cur_page = PlayerPrefs.GetInt("new_showPage" + GameManager.cur_level,1);
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        pageInfoText = this.transform.Find("root/infoText").GetComponent<Text>();
        // All three buttons route to Click, which tells them apart by comparing transforms.
        EventInterface.AddOnEvent(return_btn.gameObject,this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(lastBtn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(next_btn.gameObject, this.gameObject, "Click", "onClick");
        cur_level = GameManager.cur_level;
        if (cur_level == 1)
        {
            maxPag = 42;
        }
        else if (cur_level == 2)
        {
            maxPag = 20;
        }
        else if (cur_level == 3)
        {
            maxPag = 17;
        }
        else if (cur_level == 4)
        {
            maxPag = 26;
        }
        else if (cur_level == 5)
        {
            maxPag = 24;
        }
        else if (cur_level == 6)
        {
            maxPag = 38;
        }
        else if (cur_level == 7)
        {
            maxPag = 35;
        }
        // Renders the stored page before clamping, so the counter and image appear at once; the
        // second call below re-renders after clamping.
        initPage(cur_level, cur_page);
        //上一个
        if (cur_page <= 1)
        {
            cur_page = 1;
            lastBtn.gameObject.SetActive(false);
            next_btn.gameObject.SetActive(true);
        }
        // Example: a stored page of 50 on level 2 (maxPag 20) is clamped to 20, which hides next
        // and shows back. A page strictly between 1 and maxPag matches neither branch, so both
        // buttons keep their scene state.
        if (cur_page >= maxPag){
            cur_page = maxPag;
            lastBtn.gameObject.SetActive(true);
            next_btn.gameObject.SetActive(false);
        }
        initPage(cur_level, cur_page);
    }

    public void Click(GameObject go) {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform trans = go.transform;
        if (trans == return_btn) {
            // The panel and item1 are only removed in OnKill, after the shrink tween ends, so the
            // close animation plays in full; destruction then triggers OnDestroy.
            root.DOScale(new Vector3(0, 0,1), 0.4f).SetEase(Ease.InBack).OnKill(delegate() {
                item1.gameObject.SetActive(false);
                GameObject.Destroy(this.gameObject);
            });
        }
        else if (trans == lastBtn)
        {
            // The decremented page is saved before the lower clamp. Back is only hidden on
            // reaching page 1, and next is re-enabled because stepping back always leaves a page
            // ahead.
            cur_page--;
            PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
            next_btn.gameObject.SetActive(true);
            if (cur_page <= 1)
            {
                cur_page = 1;
                initPage(cur_level, cur_page);
                lastBtn.gameObject.SetActive(false);
                return;
            }
            initPage(cur_level, cur_page);
        }
        else if (trans == next_btn)
        {
           // showPage draws the page itself; when it returns false the store has opened and
           // cur_page stays unchanged.
           if(showPage(cur_page + 1))
           {
               cur_page++;
               PlayerPrefs.SetInt("new_showPage" + GameManager.cur_level, cur_page);
               lastBtn.gameObject.SetActive(true);
           }
           // Runs whether or not the step succeeded, so next is hidden once the last page is
           // reached.
           if (cur_page >= maxPag)
           {
               cur_page = maxPag;
                next_btn.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// buyPage==用金币购买当前页面
    /// </summary>
    private bool buyPage(int page) {
        // Needs at least 5 gold. For example, 12 gold makes gold 7, which is stored under
        // "goldCount" and passed to addGold. The page is then flagged as bought under
        // "Tips<page>_<level>".
        if (GameManager.GetInstance().getGoldCount() >= 5)
        {
            int gold = GameManager.GetInstance().getGoldCount() - 5;
            PlayerPrefs.SetInt("goldCount", gold);
            GameManager.GetInstance().addGold(gold);
            PlayerPrefs.SetInt("Tips" + page + "_" + cur_level, 1);
            return true;
        }
        return false;
    }
    /// <summary>
    /// showPage===可查看提示
    /// </summary>
    private bool showPage(int page) {
        // Checks run in order: the game-wide unlock first, then this page's or this level's
        // unlock, then a gold purchase, and only then the store.
        if (GameManager.GetInstance().GetAllTip_allGame()) {
            initPage(cur_level, page);
            return true;
        }
        if (GameManager.GetInstance().GetLevelTips(cur_level, page)|| GameManager.GetInstance().GetAllTips(cur_level) ) {
            initPage(cur_level, page);
            return true;
        }
        //金币购买
        else if (buyPage(page))
        {
            initPage(cur_level, page);
            return true;
        }
        else {
            GameManager.GetInstance().showStore();
            return false;
        }
    }
    private void initPage(int level, int page) {
        // The counter is set before the sprite lookup, so a missing sprite leaves the previous
        // image and caption under the new counter.
        jdRoot.GetChild(0).GetComponent<Text>().text = page+ "/" + maxPag;
        Sprite sp = Resources.Load("help/" + level + "/" + page, typeof(Sprite)) as Sprite;
        if (sp == null) { 
            Debug.Log("没有找到资源");
            return;
        }
        item1.GetComponent<Image>().sprite = sp;
        item1.gameObject.SetActive(true);
        //更改提示
        pageInfoText.text = readTipData.getInfo(level, page);
    }
    private void OnDestroy() {
        if (uiManager.instance != null) {
            uiManager.isShowUI = false;
        }
    }
}
public class readTipData : MonoBehaviour
{
    public static readTipData instance;
    public UnityEngine.UI.Text readData;
    void Start()
    {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }
    /// <summary>
    /// Nested as game id, then page, then country key, then caption text, all with string keys. It
    /// is static and shared, so it is loaded once for every instance.
    /// </summary>
    public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> langhuageDire = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
    /// <summary>
    /// 根据GameID 和页数 获取提示文字
    /// </summary>
    public static string getInfo(int gameID, int Page)
    {
        // Chinese system languages map to the first key, Japanese to the second, and all other
        // languages to the third; these must match the country column in the sheet.
        string country = string.Empty;
        SystemLanguage language = Application.systemLanguage;
        if (language == SystemLanguage.ChineseSimplified||language==SystemLanguage.ChineseTraditional||language==SystemLanguage.Chinese)
        {
            country = "中国";
        }
        else if (language == SystemLanguage.Japanese)
        {
            country = "日本";
        }
        else
        {
            country = "美国";
        }
        // Keys are decimal strings, so gameID 3 and Page 5 look up "3" and then "5".
        if (!langhuageDire.ContainsKey(string.Empty + gameID))
        {
            Debug.Log("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;

        }
        if (!langhuageDire[string.Empty + gameID].ContainsKey(string.Empty + Page))
        {
            Debug.Log("当前EXCEl里没有该页提示，请添加Page--" + Page);
            return string.Empty;
        }
        if (!langhuageDire[string.Empty + gameID][string.Empty + Page].ContainsKey(country))
        {
            Debug.Log("当前EXCEl里没有该国家提示，请添加Contury--" + country);
            return string.Empty;
        }
        return langhuageDire[string.Empty + gameID][string.Empty + Page][country];
    }
    void newRead()
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, references to external entities or DTDs in the config are not fetched.
        xmlDoc.XmlResolver = null;
        TextAsset textAsset = Resources.Load("Data/config") as TextAsset;
        xmlDoc.LoadXml(textAsset.text);

        XmlNodeList nodelist = null;

        // Scans the root element's children for the one whose first attribute is "Sheet1". Its
        // first child holds the rows, and a later match replaces an earlier one.
        foreach (XmlNode node in xmlDoc.LastChild.ChildNodes)
        {
            if (node.Attributes.Count > 0)
            {
                if (node.Attributes[0].Value == "Sheet1")
                {
                    nodelist = node.FirstChild.ChildNodes;
                }
            }
        }
        if (nodelist != null)
        {
            // Only Row elements are counted, so the header skipped below is the first Row even if
            // other nodes come before it.
            int count = 0;
            foreach (XmlNode xmlNode in nodelist)
            {
                if (xmlNode.Name == "Row")
                {

                    count++;
                    if (count == 1)
                    {
                        //第一行数据略过
                        continue;
                    }
                    if (xmlNode.ChildNodes[0] != null && xmlNode.ChildNodes[0].ChildNodes[0] != null)
                    {
                        Dictionary<string, string> dire_cui_key = new Dictionary<string, string>();
                        Dictionary<string, Dictionary<string, string>> dire_cui = new Dictionary<string, Dictionary<string, string>>();
                        // Column 0 is the country key, column 1 the game id, column 2 the page and
                        // column 3 the caption.
                        string plot_ky = xmlNode.ChildNodes[0].ChildNodes[0].InnerText;
                        // Rows with an empty game id, page or text cell are skipped instead of being
                        // stored under a missing key.
                        if (xmlNode.ChildNodes[1]?.ChildNodes[0] == null || xmlNode.ChildNodes[2]?.ChildNodes[0] == null || xmlNode.ChildNodes[3]?.ChildNodes[0] == null)
                        {
                            continue;
                        }
                        string GameID = xmlNode.ChildNodes[1].ChildNodes[0].InnerText;
                        string Page = xmlNode.ChildNodes[2].ChildNodes[0].InnerText;
                        string data_en = xmlNode.ChildNodes[3].ChildNodes[0].InnerText;
                        // Both dictionaries are new for each row; dire_cui is only stored when the
                        // game id is new, otherwise just the inner entry is merged.
                        dire_cui_key.Add(plot_ky, data_en);
                        dire_cui.Add(Page, dire_cui_key);
                        // A row with an empty country key ends the whole load: rows already stored
                        // remain, and later rows are never read.
                        if (plot_ky == string.Empty)
                        {
                            return;
                        }
                        if (!langhuageDire.ContainsKey(GameID))
                        {
                            langhuageDire.Add(GameID, dire_cui);
                        }
                        else
                        {
                            if (!langhuageDire[GameID].ContainsKey(Page))
                            {
                                langhuageDire[GameID].Add(Page, dire_cui_key);
                            }
                            else
                            {
                                if (!langhuageDire[GameID][Page].ContainsKey(plot_ky)) {
                                    langhuageDire[GameID][Page].Add(plot_ky, data_en);
                                }
                                else
                                {
                                    // A repeated game, page and country row overwrites the earlier
                                    // caption, so the last row in the sheet wins.
                                    langhuageDire[GameID][Page][plot_ky] = data_en;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
