/*
 * Stores per-level, per-scene game state (cabinet states, picked-up and placed items, open flags,
 * comma-separated name lists) through SQLiteTT, keyed by "L" + level + "_" + scene + key + index.
 * Each row's text is the row key, a '|', then the value, and reads return the part after that '|',
 * or "-1" when nothing is stored. Saves made through SaveDataByKey also notify the baseOP
 * component of any GameObject registered under the same bare key. A single component is created on
 * demand by GetInstance, and inventory calls pass straight through to SQLiteTT.
 */
using UnityEngine;
using System.Collections;
using SQLiter;
using System.Collections.Generic;
using System;

public class SQLManager : MonoBehaviour {
	/// <summary>
	/// GameObjects registered by key so that saves under that key can call back into them.
	/// </summary>
	public Dictionary<string,GameObject> GlobalCallOBJ_BY_Click = new Dictionary<string, GameObject>();
	private static SQLManager instance = null;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static SQLManager GetInstance() {
		// The component is created only when the static field is still null. It is attached to a
		// new GameObject named "SQLManager".
		if(instance == null) {
			GameObject  p = new GameObject();
			p.name = "SQLManager";
			instance = p.AddComponent(typeof(SQLManager)) as SQLManager;
		}
		return instance;
	}

	public void registerGlobalOBJ(string keyName,GameObject obj)
	{
		// A duplicate key replaces the earlier object instead of throwing.
		if(GlobalCallOBJ_BY_Click.ContainsKey(keyName))
		{
			GlobalCallOBJ_BY_Click[keyName] = obj;
		}else
		{
			GlobalCallOBJ_BY_Click.Add(keyName,obj);
		}
	}
	public void deleGlobalOBJ(string keyName)
	{
		if(GlobalCallOBJ_BY_Click.ContainsKey(keyName))
		{
			GlobalCallOBJ_BY_Click.Remove(keyName);
		}
	}
	public GameObject FindGlobalOBJ(string keyName)
	{

		if(GlobalCallOBJ_BY_Click.ContainsKey(keyName))
		{
			return GlobalCallOBJ_BY_Click[keyName];
		}
		return null;
	}
	//用于base Op 回调
	private void callChange(string key,string value)
	{
		// The lookup uses the bare key, such as "_GuiZiState_box", not the full row key. A
		// registered object is therefore notified for a save under that key at any level, scene or
		// index.
		GameObject p= FindGlobalOBJ(key);
		if(p!=null)
		{
			if(p.transform.GetComponent<baseOP>()!=null)
			{
				p.transform.GetComponent<baseOP>().valueChange(value);
			}
		}
	}

	/// <summary>
	/// Saves the data by key.
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public void SaveDataByKey(string key,int level,int scene,int index,int value = 0)
	{
		string svalue = string.Empty;
		if(value == 0)
		{
			svalue = "0";
		}else
		{
			svalue = value + string.Empty;
		}
		// The row key is "L" + level + "_" + scene + key + index. For example, level 2, scene 3,
		// key "_OverGuiZi", index 0 gives "L2_3_OverGuiZi0", and the stored text is
		// "L2_3_OverGuiZi0|5".
		SQLiteTT.Instance.AddData("L"+level+"_"+scene+key+index,level,scene,"L"+level+"_"+scene+key+index+"|" + svalue);
		callChange(key,svalue);
	}
	public void SaveDataByKey(string key,int level,int scene,int index,string value)
	{
		// Saves the same row key and "key|value" text as the int overload, but stores the string
		// unchanged.
		SQLiteTT.Instance.AddData("L"+level+"_"+scene+key+index,level,scene,"L"+level+"_"+scene+key+index+"|" + value);
		callChange(key,value);
	}


	public string GetDataByKey(string key,int level,int scene,int index)
	{
		// "-1" is treated as the no-row result and is passed on unchanged so that callers can test
		// for it.
		string svalue = SQLiteTT.Instance.GetValue("L"+level+"_"+scene+key+index);
		if(svalue == "-1")
		{
			return svalue;
		}
		// For stored text "L2_3_OverGuiZi0|5", the split gives ["L2_3_OverGuiZi0", "5"] and "5" is
		// returned. Only the part between the first and second '|' is returned.
		string[] arr = svalue.Split('|');
		return arr[1];
	}

	public void SaveOverGuiZi(int level,int scene,int index,int value)
	{
		SaveDataByKey("_OverGuiZi",level,scene,index,value);
	}
	public int GetOverGuiZi(int level,int scene,int index)
	{
		string tmp = GetDataByKey("_OverGuiZi",level,scene,index);
		if(tmp == "-1")
		{
			return -1;
		}
		return int.Parse(tmp);
	}
	public string GetOP(OPType ot,string key,int level,int scene)
	{
		switch(ot)
		{
		case OPType.getItem:
			// Item pickup is read with scene 0 and index 0, matching GetGetItemState and
			// ChangeGetItemState, so it is tracked per level and not per scene.
			return GetDataByKey("_GetItemState_"+key,level,0,0);
		case OPType.putItem:
			return GetDataByKey("_PutItemState_"+key,level,scene,0);
		case OPType.heidOrShowOp:
			return GetDataByKey("_GuiZiState_"+key,level,scene,0);
		}
		// An OPType with no case here yields an empty string, not "-1".
		return string.Empty;

	}
	/// <summary>
	/// 修改柜子开关信息
	/// </summary>
	/// <param name="guiziName">Gui zi name.</param>
	/// <param name="open">If set to <c>true</c> open.</param>
	public void ChangeGuiZiState(string guiziName,int level,int scene,bool open)
	{
		if(open)
		{
			SaveDataByKey("_GuiZiState_"+guiziName,level,scene,0,1);
		}else
		{
			SaveDataByKey("_GuiZiState_"+guiziName,level,scene,0,0);
		}
	}
	/// <summary>
	/// Returns 1 if the cabinet is open, 0 if it is closed, and -1 if it was never saved. The value
	/// is parsed from the text written by ChangeGuiZiState.
	/// </summary>
	public int GetGuiZiState(string guiziName,int level,int scene)
	{
		string tmp = GetDataByKey("_GuiZiState_"+guiziName,level,scene,0);
		if(tmp=="-1")
		{
			return -1;
		}
		return int.Parse(tmp);
	}
	public bool GetGetItemState(string itemName,int level)
	{
		string tmp = GetDataByKey("_GetItemState_"+itemName,level,0,0);
		// Both a missing row ("-1") and a stored "0" read as not picked up.
		if(tmp == "1")
		{
			return true;
		}
		return false;
	}
	public void ChangeGetItemState(string ItemName,int level,bool isGet)
	{
		// Only true is written. Passing false leaves any earlier stored value in place.
		if(isGet)
		{
			SaveDataByKey("_GetItemState_"+ItemName,level,0,0,1);
		}

	}
	public int GetOverEvent(int level,int scene,int index)
	{
		string tmp = GetDataByKey("_OverEvent",level,scene,index);
		if(tmp=="-1")
		{
			return -1;
		}
		return int.Parse(tmp);
	}

	//===========================
	public void ChangePutItemState_canGet(string keyName,int level,int scene,string allItems)
	{
		// This key has no leading underscore. For level 1, scene 2 and key "x", the row key is
		// "L1_2PutItemState_canGet_x0".
		SaveDataByKey("PutItemState_canGet_"+keyName,level,scene,0,allItems);
	}
	public string GetPutItemState_canGet(string keyName,int level,int scene)
	{
		return GetDataByKey("PutItemState_canGet_"+keyName,level,scene,0);
	}


	public bool GetPutItemState(string ItemName,int level,int scene)
	{
		string tmp = GetDataByKey("_PutItemState_"+ItemName,level,scene,0);
		if(tmp == "1")
		{
			return true;
		}
		return false;
	}
	public void ChangePutItemState(string ItemName,int level,int scene,bool isPut)
	{
		if(isPut)
		{
			SaveDataByKey("_PutItemState_"+ItemName,level,scene,0,1);
		}else
		{
			SaveDataByKey("_PutItemState_"+ItemName,level,scene,0,0);
		}
	}




	/// <summary>
	/// 返回当前场景哪个物体可以打开
	/// -1就代表没有物体可以打开
	/// </summary>
	/// <returns>The current can open.</returns>
	public string GetAllCanOpenName(int level,int scene)
	{
		return GetDataByKey("AllCanOpenName",level,scene,0);
	}
	public void SetAllCanOpenName(int level,int scene,string str)
	{
		// Builds the same row key as SaveDataByKey with key "AllCanOpenName" and index 0, so
		// GetAllCanOpenName reads it back. Writing directly means no registered object is
		// notified.
		SQLiteTT.Instance.AddData("L"+level+"_"+scene+"AllCanOpenName"+0,level,scene,"L"+level+"_"+scene+"AllCanOpenName"+0+"|" + str);
	}
	//st1 是存入的以逗号分隔的字符串，key是要查找的值
	private bool isContainsValue(string st1,string key)
	{
		
		// Matches whole comma-separated entries only. For "ab,c", the key "a" is not found.
		string[] strs = st1.Split(',');
		for(int i=0;i<strs.Length;i++)
		{
			if(strs[i] == key)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 添加一个可以打开的物体名称
	/// </summary>
	/// <param name="CanOpen">Name.</param>
	public void addCanOpenName(string CanOpen,int sceneIndex,int levelIndex)
	{
		// Removes the name from the cannot-open list first, so that adding it here moves it
		// between the two lists for this level and scene. Note the argument order here is (name,
		// scene, level).
		deleDontCanOpenName(CanOpen,sceneIndex,levelIndex);
		string allOpen =GetAllCanOpenName(levelIndex,sceneIndex);
		if(allOpen != "-1")
		{
			if(!isContainsValue(allOpen,CanOpen))
			{
				// With the stored list "a,b", adding "c" gives "a,b,c". Adding "a" leaves the list
				// unchanged.
				allOpen +="," +CanOpen ;
			}

		}else
		{
			allOpen = CanOpen;
		}
		SetAllCanOpenName(levelIndex,sceneIndex,allOpen);
	}
	private string deleKeyAndRegroup(string[] arr,string key)
	{
		string resutMsg = string.Empty;
		// Drops every entry equal to key and rejoins the rest with commas. ["a","b","a"] with key
		// "a" gives "b".
		for(int i=0;i<arr.Length;i++)
		{
			if(arr[i] == key )
			{
				continue;
			}else
			{
				if(resutMsg != string.Empty)
				{
					resutMsg += "," +arr[i];

				}else
				{
					resutMsg = arr[i] ;
				}
			}
		}
		return resutMsg;
	}



	/// <summary>
	/// 删除能打开指定物体
	/// </summary>
	/// <param name="index">Index.</param>
	public void deleCanOpenName(string index,int sceneIndex,int levelIndex)
	{
		 string allOpen = GetAllCanOpenName(levelIndex,sceneIndex);
		if(allOpen !="-1")
		{
			if(isContainsValue(allOpen,index))
			{

				string[] openArr= allOpen.Split(',');
			
				// If every entry is removed, an empty string is stored, so later reads return ""
				// rather than "-1".
				allOpen = deleKeyAndRegroup(openArr,index);
				SetAllCanOpenName(levelIndex,sceneIndex,allOpen);
			}

		}
	}
	//==========================================================可以显示的物体
	/// <summary>
	/// Gets all dont can open name.
	/// </summary>
	/// <returns>The all dont can open name.</returns>
	public string GetAllDontCanOpenName(int level,int scene)
	{
		return GetDataByKey("AllDontCanOpenName",level,scene,0);
	}
	public void SetAllDontCanOpenName(int level,int scene,string str)
	{
		SQLiteTT.Instance.AddData("L"+level+"_"+scene+"AllDontCanOpenName0",level,scene,"L"+level+"_"+scene+"AllDontCanOpenName0|" + str);
	}
	public void deleDontCanOpenName(string index,int sceneIndex,int levelIndex)
	{
		
		string allOpen = GetAllDontCanOpenName(levelIndex,sceneIndex);
		if(allOpen !="-1")
		{
			if(isContainsValue(allOpen,index))
			{

				string[] openArr= allOpen.Split(',');

				allOpen = deleKeyAndRegroup(openArr,index);
				SetAllDontCanOpenName(levelIndex,sceneIndex,allOpen);
			}

		}
	}
	public void addDontCanOpenName(string DontCanOpen,int sceneIndex,int levelIndex)
	{
		// Mirrors addCanOpenName: the name is taken out of the can-open list before being added
		// here.
		deleCanOpenName(DontCanOpen,sceneIndex,levelIndex);
		string allOpen = GetAllDontCanOpenName(levelIndex,sceneIndex);
		if(allOpen != "-1")
		{
			if(!isContainsValue(allOpen,DontCanOpen))
			{
				allOpen +="," +DontCanOpen ;
			}
		}else
		{
			allOpen = DontCanOpen;
		}
		SetAllDontCanOpenName(levelIndex,sceneIndex,allOpen);
	}
	//===============================max=======================================

	public string GetAllShowOBJName(int level,int scene)
	{
		return GetDataByKey("AllShowOBJName",level,scene,0);
	}

	public void SetAllShowOBJName(int level,int scene,string str)
	{
		SQLiteTT.Instance.AddData("L"+level+"_"+scene+"AllShowOBJName0",level,scene,"L"+level+"_"+scene+"AllShowOBJName0|" + str);
	}

	//===============================max=======================================

	public ArrayList GetInventory()
	{
		return SQLiteTT.Instance.GetAllInventory();
	}
	public void AddItem(string itemName,int level=1,int times=1) 
	{
		// The stored level comes from GameManager.cur_level.
		SQLiteTT.Instance.Add_inventoryItem (itemName, GameManager.cur_level, times);
	}
	public bool UseItem(string itemName) 
	{
		return SQLiteTT.Instance.UseItem (itemName);
	}
	public void ChangeOPState(string opName,int level,int scene,bool open)
	{
		if(open)
		{
			SaveDataByKey("OP"+opName,level,scene,0,1);
		}else
		{
			SaveDataByKey("OP"+opName,level,scene,0,0);
		}
	}
	/// <summary>
	/// 0---未开
	/// 1---开
	/// -1----未操作过
	/// </summary>
	/// <returns><c>true</c>, if OP state was gotten, <c>false</c> otherwise.</returns>
	/// <param name="opName">Op name.</param>
	public bool GetOPState(string opName,int level,int scene,bool Def)
	{
		// "1" gives true, "-1" (never saved) gives Def, and "0" or any other text gives false.
		string tmp = GetDataByKey("OP"+opName,level,scene,0);
		if(tmp == "1")
		{
			return true;
		}else if(tmp  == "-1")
		{
			if(Def)
			{
				return true;
			}else
			{
				return false;
			}
		}else if(tmp == "0")
		{
			return false;
		}
		return false;

	}
	/// <summary>
	/// 删除指定关卡的数据
	/// </summary>
	/// <param name="level">Level.</param>
	public void DeleAllData(int level)
	{
		// Clearing is delegated to SQLiteTT for the given level. DeleAll below delegates clearing
		// of everything.
		SQLiteTT.Instance.DeleteAllTableInfo(level);
	}

	public void DeleAll()
	{
		SQLiteTT.Instance.DeleteAll();
	}
}
