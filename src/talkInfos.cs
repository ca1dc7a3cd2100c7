/*
 * Loads and looks up like seleInfos, but over Data/talkInfo and with its own static langhuageDire.
 * Rows of the "Sheet1" table become per-id lists of one-entry dictionaries from country to texts,
 * and getTalkList picks the country from the system language. The first Start to run while the
 * dictionary is empty fills it, and getTalkList returns null before that. Ids are kept exactly as
 * written in the file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;

public class talkInfos : MonoBehaviour {

    // Use this for initialization
    public static Dictionary<string, List<Dictionary<string, ArrayList>>> langhuageDire = new Dictionary<string, List<Dictionary<string, ArrayList>>>();

    void Start()
    {
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }

    /// <summary>
    /// The int id becomes its decimal string, so it finds only ids written without leading zeros or
    /// spaces; for example, 7 finds "7" but not "007".
    /// </summary>
    public static ArrayList getTalkList(int time)
    {
        string me = string.Empty;
        //获取系统语言
        SystemLanguage language = Application.systemLanguage;
        {
            // Chinese variants share one key, Japanese has its own, and all other languages use
            // "USA".
            if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
            {
                me = "中国";
            }
            else if (language == SystemLanguage.Japanese)
            {
                me = "日本";
            }
            else
            {
                me = "USA";
            }
        }
        //创建
        if (!langhuageDire.ContainsKey(string.Empty + time))
        {
            print("当前EXCEl里没有该对话id，请添加time--" + time);
            return null;
        }
        // The first dictionary in file order whose country matches is returned.
        for (int i = 0; i < langhuageDire[time.ToString()].Count; i++)
        {
            foreach (KeyValuePair<string, ArrayList> pairs in langhuageDire[time.ToString()][i])
            {
                if (pairs.Key == me)
                {
                    return pairs.Value;
                }
            }
        }
        print("当前EXCEl里没有该国家提示，请添加Contury--" + me);
        return null;
    }


    void newRead()
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.XmlResolver = null;
        TextAsset textAsset = Resources.Load("Data/talkInfo") as TextAsset;
        xmldoc.LoadXml(textAsset.text);
        XmlNodeList rows = null;
        // Among the root element's children, the last one whose first attribute is "Sheet1"
        // supplies the rows.
        foreach (XmlNode xn in xmldoc.LastChild.ChildNodes)
        {
            if (xn.Attributes.Count > 0 && xn.Attributes[0].Value == "Sheet1")
            {
                rows = xn.FirstChild.ChildNodes;
            }
        }
        if (rows != null)
        {
            // Only Row elements are counted, so the skipped header is the first Row.
            int i = 0;
            foreach (XmlNode row in rows)
            {
                if (row.Name == "Row")
                {
                    i++;
                    if (i == 1)
                    {
                        //第一行不存储
                        continue;
                    }
                    if (row.ChildNodes[0] != null && row.ChildNodes[0].ChildNodes[0] != null)
                    {
                        Dictionary<string, ArrayList> menu = new Dictionary<string, ArrayList>();
                        ArrayList talkList = new ArrayList();
                        //获取要读语言的国家
                        string conutry = row.ChildNodes[0].ChildNodes[0].InnerText;
                        // The id text is stored as written, without the int.Parse normalising that
                        // seleInfos applies.
                        string time = row.ChildNodes[1].ChildNodes[0].InnerText;
                        // An empty id ends the whole load, so rows after it are never read.
                        if (time == string.Empty)
                        {
                            return;
                        }
                        // Texts start at column 2; cells without a child node are dropped, so
                        // later texts move up one position.
                        for (int j = 2; j < row.ChildNodes.Count; j++)
                        {
                            if (row.ChildNodes[j].ChildNodes[0] != null)
                            {
                                talkList.Add(row.ChildNodes[j].ChildNodes[0].InnerText);
                            }
                        }

                        List<Dictionary<string, ArrayList>> menuList = new List<Dictionary<string, ArrayList>>();
                        menu.Add(conutry, talkList);
                        menuList.Add(menu);
                        // A repeated id makes Add throw ArgumentException, and this row's
                        // dictionary is then appended to that id's existing list.
                        try
                        {
                            langhuageDire.Add(time, menuList);

                        }
                        catch (System.ArgumentException)
                        {
                            langhuageDire[time].Add(menu);
                        }
                    }

                }
            }
        }
    }
}
