/*
 * Loads a localized text table from the Data/OtherInfo XML resource into a static two-level
 * dictionary, keyed by text id and then by a region label, and serves lookups through getInfo.
 * Awake fills the table only while it is empty, and because the dictionary is static, every
 * instance and scene shares one copy. getInfo picks the region label from the system language and
 * returns an empty string when the id or that region is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;

public class otherInfo : MonoBehaviour
{
	public static otherInfo instance;
	public static Dictionary<string , Dictionary<string , string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();
	void Awake()
	{
		instance = this;
		if (langhuageDire.Count == 0) {
			newRead ();
		}
	}

	public static string getInfo(int gameID)
	{
		string contury=string.Empty;
		// All three Chinese variants share one label, Japanese has its own, and every other
		// language falls back to USA.
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			contury = "中国";
		}
		else if (Application.systemLanguage == SystemLanguage.Japanese)
		{	
			contury = "日本";
		}
		else
		{
			contury = "USA";
		}
		// Ids are stored as strings, so the int is turned into text first, e.g. 26 becomes "26".
		if (!langhuageDire.ContainsKey (string.Empty + gameID))
		{
			print ("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
			return string.Empty;
		}
		if (!langhuageDire [string.Empty + gameID].ContainsKey (contury))
		{
			print ("当前EXCEl里没有该国家提示，请添加Contury--" + contury);
			return string.Empty;
		}
		
		return langhuageDire [string.Empty + gameID] [contury];
	}
	
	/// <summary>
	/// 新的读表
	/// </summary>
	void newRead()
	{
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, external references in the XML are not fetched.
		xmlDoc.XmlResolver = null;
		TextAsset textAsset = Resources.Load ("Data/OtherInfo") as TextAsset;
		xmlDoc.LoadXml(textAsset.text);
		XmlNodeList rows = null;
		// The sheet is the child of the last top-level node whose first attribute equals Sheet1,
		// and its first child holds the rows; if several match, the last one wins.
		foreach (XmlNode sheet in xmlDoc.LastChild.ChildNodes) 
		{
			if(sheet.Attributes.Count >0 )
			{
				if(sheet.Attributes[0].Value == "Sheet1")
				{
					rows = sheet.FirstChild.ChildNodes;
				}
			}
		}
		
		if(rows!=null)
		{
			int row = 0;
			foreach (XmlNode temp in rows) 
			{
				if(temp.Name == "Row")
				{
					row++;
					// The first Row is treated as a header and skipped.
					if(row == 1)
					{
						continue;
					}
					if( temp.ChildNodes[0] != null && temp.ChildNodes[0].ChildNodes[0] != null)
					{
						Dictionary<string , string> _tempDic = new Dictionary<string, string>();
						
						// Cells are read by position: region label, then id, then text.
						string contury = temp.ChildNodes[0].ChildNodes[0].InnerText;
						string gameID = temp.ChildNodes[1].ChildNodes[0].InnerText;
						string text = temp.ChildNodes[2].ChildNodes[0].InnerText;
						
						_tempDic.Add(contury , text);
						
						// An empty region label stops reading entirely, so later rows are never
						// loaded.
						if(contury == string.Empty)
						{
							return;
						}
						if(!langhuageDire.ContainsKey(gameID))
						{
							langhuageDire.Add(gameID, _tempDic);
						}else
						{
							// A new region is added to the id's dictionary, while a repeated id
							// and region overwrites the earlier text, e.g. rows (USA, 26, a) and
							// (USA, 26, b) leave b.
							if(!langhuageDire[gameID].ContainsKey(contury))
							{
								langhuageDire[gameID].Add(contury , text);
							}else
							{
								langhuageDire[gameID][contury] = text;
							}
						}
						
					}
				}
			}
		}
	}
	
}
