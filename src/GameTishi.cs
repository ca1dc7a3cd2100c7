/*
 * Builds a static table of localized tip strings from the Data/GameTip XML resource and returns
 * one string per game ID in the player's system language. Start fills the table only when it is
 * empty, so only the first instance to start reads the resource, and getInfo only reads the table.
 * Calls to getInfo made before that load return empty strings. The table is keyed first by the
 * game ID as text, then by one of three region keys that getInfo picks from
 * Application.systemLanguage. cofigInfo is a separate JSON holder with two int fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public class GameTIshi : MonoBehaviour 
{
    /// <summary>
    /// Static, so it survives scene loads; later instances find it non-empty and skip reloading.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();//两层key ，为了检索语言
    //语言是先根据内容为key i即是游戏id，然后再在每个id里根据语言类型索引语言文本 
    public static GameTIshi instance;

	void Start () 
    {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }


    }

    public static string getInfo(int gameID)
    {//玩家游戏语言
        string key = string.Empty;
        // Simplified, traditional and generic Chinese share one key, and every language other than
        // Chinese or Japanese falls back to the third key.
        SystemLanguage cur_language = Application.systemLanguage;
        if (cur_language == SystemLanguage.Chinese || cur_language == SystemLanguage.ChineseSimplified || cur_language == SystemLanguage.ChineseTraditional)
        {
            key = "中国";
        }
        else if (cur_language == SystemLanguage.Japanese)
        {
            key = "日本";
        }
        else
        {
            key = "美国";
        }
        // The int ID is turned into its string form to match the row text, e.g. 14 becomes "14". A
        // missing ID or a missing region both print a message and return an empty string rather
        // than throw.
        if (!langhuageDire.ContainsKey(string.Empty + gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;
        }
        if (!langhuageDire[string.Empty + gameID].ContainsKey(key))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + key);
            return string.Empty;
        }

        return langhuageDire[string.Empty + gameID][key];

    }


    void newRead()
    {


        XmlDocument xml = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities.
        xml.XmlResolver = null;
        TextAsset ta = (TextAsset)Resources.Load("Data/GameTip");
        xml.LoadXml(ta.text);
        XmlNodeList sheet = null;

        // Scans the children of the document's last top-level node for one whose first attribute
        // is Sheet1; that node's first child holds the rows. If several nodes match, the last one
        // wins.
        foreach (XmlNode node in xml.LastChild.ChildNodes)
        {

            if (node.Attributes.Count > 0 && node.Attributes[0].Value == "Sheet1")
            {
                sheet = node.FirstChild.ChildNodes;
            }

        }
        if (sheet != null)
        {


            int i = 0;

            foreach (XmlNode xN in sheet)
            {

                // Only Row elements count, and the first Row is skipped as a header.
                if (xN.Name != "Row") continue;

                i++;
                if (i == 1) continue;
                if (xN.ChildNodes[0] != null && xN.ChildNodes[0].ChildNodes[0] != null)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    // Cells are read by position: cell 0 is the region key, cell 1 the game ID and
                    // cell 2 the text.
                    string key = xN.ChildNodes[0].ChildNodes[0].InnerText;
                    string game = xN.ChildNodes[1].ChildNodes[0].InnerText;

                    string value = xN.ChildNodes[2].ChildNodes[0].InnerText;
                    dic.Add(key, value);
                    // An empty region key ends the whole load, not just this row, so no row after
                    // it is read.
                    if (key == "")
                    {
                        return;
                    }

                    // A new game ID takes the fresh one-entry dictionary; for a repeated ID with
                    // the same region, the later row overwrites the earlier one.
                    if (!langhuageDire.ContainsKey(game))
                    {
                        langhuageDire.Add(game, dic);

                    }
                    else
                    {

                        if (!langhuageDire[game].ContainsKey(key))
                        {
                            langhuageDire[game].Add(key, value);
                        }
                        else
                        {
                            langhuageDire[game][key] = value;//防止冲突

                        }
                    }

                }
            }
           

        }


    }


}

public class cofigInfo
{
    public int state;
    public int comment;
    public static cofigInfo CreateFromJSON(string jsonString)
    {
        // JsonUtility fills the public fields state and comment by name, and any field absent from
        // the JSON stays 0.
        return JsonUtility.FromJson<cofigInfo>(jsonString);
    }
}
