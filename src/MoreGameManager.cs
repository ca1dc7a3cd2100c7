/*
 * Downloads a list of other games and their icons once and keeps them for later panels.
 * DownLoadConfig stores one callback and either answers at once from cached data or starts
 * UploadConfig, which fills urlList and then starts one icon download per entry. The callback gets
 * isHaveInfo when the config fails, when no entry remains, or when the last icon arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreGameManager : MonoBehaviour{
	private static MoreGameManager instance=null;
	public static event EventHandler downLodeOver;
	public Dictionary<string,string> urlList = new Dictionary<string, string>();
	public Dictionary<int,Sprite> iconInfo=new Dictionary<int, Sprite>();
	public bool isHaveInfo=false;
	public delegate void EventHandler(bool value);

	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	void OnDestroy () {
	}

	static GameObject obj=null;
	/// <summary>
	/// Created on first use; Start then marks the object DontDestroyOnLoad, so both dictionaries
	/// survive scene changes.
	/// </summary>
	public static MoreGameManager GetInstance(){
		if (instance == null) {
			obj = new GameObject ();
			obj.name = "MoreGameManager";
			instance = obj.AddComponent (typeof(MoreGameManager)) as MoreGameManager;
		}
		return instance;
	}

	public void DownLoadConfig(EventHandler callbc=null){
		// Clearing first leaves only the newest callback subscribed.
		downLodeOver = null;
		downLodeOver += callbc;
		if (urlList.Count > 0) {
			if (downLodeOver != null)
				downLodeOver (isHaveInfo);
		} else {
			StartCoroutine (UploadConfig ());
		}
	}

	public void deleCall(EventHandler callbc){
		downLodeOver -= callbc;
	}

	IEnumerator UploadConfig(){
		string random = DateTime.Now.ToString ("yyyymmddhhmmss");
		WWW www = new WWW (GameManager.MoreGameURL + "/config.txt?v=" + random);
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			print (www.error);
			isHaveInfo = false;
			if (downLodeOver != null)
				downLodeOver (isHaveInfo);
		} else {
			isHaveInfo = true;
			string[] lineArray = www.text.Split ('\n');
			for (int i = 0; i < lineArray.Length; i++) {
				string lineContent = lineArray [i].Replace ("\r", string.Empty);
				print (lineContent);
				// Each line reads url|key|gameId. Lines with fewer than three fields are skipped,
				// and entries whose gameId equals this game's id are left out, so urlList maps key
				// to url; a repeated key makes Add throw.
				string[] contentArray = lineContent.Split ('|');
				if (contentArray.Length < 3)
					continue;
				if (contentArray [2] != GameManager.GameID) {
					urlList.Add (contentArray [1], contentArray [0]);
				}
			}
			configDownLoadOver ();
		}
	}

	void configDownLoadOver(){
		// With no other games listed no icon is fetched, so the callback fires here.
		if (urlList.Count == 0 && downLodeOver != null)
			downLodeOver (isHaveInfo);
		foreach (string key in urlList.Keys) {
			StartCoroutine (downLoadImage (key));
		}
	}

	IEnumerator downLoadImage(string index){
		string random = DateTime.Now.ToString ("yyyymmddhhmmss");
		string iconUrl=GameManager.MoreGameURL+index+".PNG?v="+random;
		WWW www = new WWW (iconUrl);
		yield return www;
		Texture2D iconTexture = www.texture;
		Sprite sp = Sprite.Create (iconTexture, new Rect (0, 0, iconTexture.width, iconTexture.height),new Vector2(0.5f, 0.5f));
		// The key must parse as an int. The callback fires only once iconInfo holds as many icons
		// as urlList has keys.
		iconInfo.Add (int.Parse(index), sp);
		if (iconInfo.Count == urlList.Count) {
			isHaveInfo = true;
			if (downLodeOver != null)
				downLodeOver (isHaveInfo);
		}
	}
}
