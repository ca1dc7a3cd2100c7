/*
 * Holds the game's shared state and services behind one lazily created component that persists
 * across scenes: level and scene progress, gold, hint unlocks, a hint cooldown, ad and purchase
 * calls, and loading of UI panels. Progress lives in PlayerPrefs under string keys, often suffixed
 * with a level number, while the static cur_level mirrors the stored curLevel in memory. Start
 * resumes the cooldown, begins a repeating network check and, until hasInit is set, runs a
 * one-time reachability probe, a config download and a delayed language check. Timer callbacks
 * from timerManager compare their id against a stored id, so callbacks from replaced timers do
 * nothing. Panels load through PanelManager under named canvas roots, and several are cached in
 * static fields so repeated requests reuse or skip them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Unity.Lang;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Used as the file name of the remote config, so UploadConfig requests updataURL plus this id
	/// plus .txt.
	/// </summary>
	public static string GameID = "624";
	public static string MoreGameURL = "https://203.0.113.7/android_google_1/";
	public static string updataURL = "https://203.0.113.7/android_updata/";
	/// <summary>
	/// Filled by UploadConfig from the second line of the remote config; it stays empty until that
	/// download succeeds.
	/// </summary>
	public static string updata_apkURL = string.Empty;

	/// <summary>
	/// In-memory current level. loadLevel keeps it and the stored curLevel in step, but the
	/// per-level keys in GetCurScene and GetCurSceneTX read the stored value instead.
	/// </summary>
	public static int cur_level = 1;
	/// <summary>
	/// loadLevel treats any level above this as finishing the game and sets IsPassOver.
	/// </summary>
	public static int Max_level = 7;
	public static float sceneAnimTime = 0.6f;

	public static int cur_scene = 1;

	public static bool isDbug = true;
	public static bool playVideo;
	/// <summary>
	/// Set only by GetInstance, which creates the object on first use.
	/// </summary>
	private static GameManager instance;

	public static GameObject helpPanelOBJ;
	public static GameObject waitingPanel;
	public static GameObject talkPanelOBJ;
	public static GameObject SelePanelOBJ;
	public static GameObject tipPanelOBJ;
	public static GameObject NoNetPanelOBJ;
	public static GameObject messageShowObj;
	public static bool storeInitOk = false;
	public static int xiaoGame;
	public static Transform xiaoGameTR = null;

	/// <summary>
	/// Id of the repeating ad timer from loadOver; showNextAD ignores callbacks with any other id.
	/// </summary>
	private int TimerID=0;
	/// <summary>
	/// Id of the network-check timer from Start, checked the same way in showNoNetPanel.
	/// </summary>
	private int NetTimeId = 0;

	/// <summary>
	/// Creates a GameObject named GameManager with this component when none exists yet; Start then
	/// marks it DontDestroyOnLoad, so the same instance survives scene loads.
	/// </summary>
	public static GameManager GetInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			go.name = "GameManager";
			instance = go.AddComponent(typeof(GameManager)) as GameManager;
		}
		return instance;
	}

	IEnumerator UploadConfig()
	{
		// The time string is appended as a query value so each request URL differs and a cached
		// copy isn't reused.
		string random = System.DateTime.Now.ToString ("yyyymmddhhmmss");

		WWW www = new WWW (updataURL+"/"+GameID+".txt?v="+random);                                                                                               
		yield return www;
		// On a network error the message is printed and updata_apkURL keeps its previous value.
		if (!string.IsNullOrEmpty (www.error)) {
			print (www.error);
			yield break;
		}
		string[] str = www.text.Split ('\n');

		// For a body of a header line followed by an address line, updata_apkURL becomes the
		// second line with surrounding whitespace, including any carriage return, removed.
		updata_apkURL = str[1].Trim();
	}	

	void showChinaPanel(int id , object obj)
	{
		// The stored flag lets the next Start choose the shorter delay for this callback; the
		// panel is only shown on a positive check.
		if (checkInChina ())
		{
			PlayerPrefs.SetInt("isInChina" , 1);
			showInChina ();
		}else
		{
			PlayerPrefs.SetInt("isInChina" , 0);
		}
	}

	void showInChina()
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/gotoChina",GameObject.Find("Canvas_ui/Root").transform);
	}
	bool checkInChina()
	{
		// True only while hasInit is still 0 and the system language is Chinese or
		// ChineseSimplified; ChineseTraditional, which otherInfo groups with them, is not matched
		// here. Once UploadConfig11 sets hasInit, this returns false.
		if (PlayerPrefs.GetInt ("hasInit", 0) == 0 && (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)) {
			return true;
		}
		return false;
	}
	void showNoNetPanel(int id,object obj)
	{
		// Other timers sharing this callback signature are ignored by comparing ids.
		if(id != NetTimeId)
		{
			return;
		}
		// The panel loads only when offline and none is already shown, so repeated ticks don't
		// stack copies.
		if (!IsConentNet() && NoNetPanelOBJ == null ) {
			NoNetPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/NoNetPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
		}
	}


	public void showMessage(string tatil , string message)
	{
		// While a message box is still open, later messages are dropped rather than queued.
		if (messageShowObj == null)
		{
			messageShowObj = PanelManager.GetInstance().LoadOther("Prefabs/public/messageBox",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			messageShowObj.GetComponent<messageShow>().showMessage(tatil , message);
		}
	}

	bool IsConentNet()
	{
		// Only NotReachable counts as offline; any other reachability value counts as connected.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return false;
		}else
		{
			return true;
		}
	}

	IEnumerator UploadConfig11()
	{
		// A successful fetch of this fixed external page sets hasInit, which makes later Start
		// calls skip the first-run setup and makes checkInChina return false.
		WWW www = new WWW("www.google.com");
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			yield break;
		}
		print ("能访问谷歌");
		PlayerPrefs.SetInt ("hasInit", 1);
	}

	void Start ()
	{
		Application.targetFrameRate = 30;
		// Keeps this manager, its timers and its coroutines alive across the scene loads done by
		// loadLevel.
		DontDestroyOnLoad(gameObject);
		// Resumes a hint cooldown that was still running when the game last closed.
		StartCD ();
		// The returned id is kept so showNoNetPanel can tell its own timer apart.
		NetTimeId = timerManager.GetInstance ().addTimer (3f, 10f, showNoNetPanel);
		// Once hasInit is 1, the probe, config download and language check below are skipped on
		// every later start.
		if (PlayerPrefs.GetInt ("hasInit", 0) == 1) {
			return;
		}
		StartCoroutine (UploadConfig11 ());
		StartCoroutine (UploadConfig ());
		// A stored isInChina of 1 from an earlier run shortens the delay before showChinaPanel
		// from 120 to 10.
		if (PlayerPrefs.GetInt ("isInChina", 0) == 0) {
			timerManager.GetInstance ().addTimer (120f, showChinaPanel);
		} else {
			timerManager.GetInstance ().addTimer (10f, showChinaPanel);
		}
	}

	void Update()
	{

	}


	public static bool CanShowFirstTip()
	{
		int isToLook = PlayerPrefs.GetInt ("lookVedio", 0);
		int hasPJ = PlayerPrefs.GetInt ("hasPJ", 0);
		// Both the video flag and hasPJ must be 1; either one being unset gives false.
		if (isToLook == 1 && hasPJ == 1) {
			return true;
		} else {
			return false;
		}
	}


	public string GetCurSceneTX()
	{
		// Keys use the stored curLevel, e.g. curLevel 3 reads curSceneTX_3, so each level keeps
		// its own value.
		return PlayerPrefs.GetString ("curSceneTX_"+GetCurLevel () , string.Empty);
	}
	public void SetCurSceneTX(string numb)
	{
		PlayerPrefs.SetString ("curSceneTX_"+GetCurLevel () , numb);
	}

	public int GetCurWorld()
	{
		return PlayerPrefs.GetInt ("curWorld" , 1);
	}
	public void SetCurWorld(int numb)
	{
		PlayerPrefs.SetInt ("curWorld" , numb);
	}

	public int GetCurScene()
	{
		// Defaults to scene 1 when the level has no stored scene yet.
		return PlayerPrefs.GetInt ("curScene_"+GetCurLevel() , 1);
	}
	public void SetCurScene(int numb)
	{
		PlayerPrefs.SetInt ("curScene_"+GetCurLevel() , numb);
	}


	public int GetCurLevel()
	{
		return PlayerPrefs.GetInt ("curLevel" , 1);
	}
	public void SetCurLevel(int level)
	{
		PlayerPrefs.SetInt ("curLevel" , level);
	}

	public int GetIsPassOver()
	{
		return PlayerPrefs.GetInt ("IsPassOver" , 0);
	}
	public void SetIsPassOver()
	{
		PlayerPrefs.SetInt ("IsPassOver" , 1);
	}

	public int GetIsPassOver_7()
	{
		return PlayerPrefs.GetInt ("IsPassOver_7" , 0);
	}
	public void SetIsPassOver_7()
	{
		PlayerPrefs.SetInt ("IsPassOver_7" , 1);
	}


	public void BuylevelUnlock()
	{
		if (seleLevelPanel.instance != null) {
			seleLevelPanel.instance.Unlock ();
		}
		PanelManager.GetInstance ().closeWaiting();
	}

	public static void passLevel(int level)
	{
		// Unlocks the level after the in-memory cur_level, not after the argument, so this must
		// run before loadLevel changes cur_level.
		UnlockLevel (GameManager.cur_level + 1);
		GetInstance().loadLevel (level);

		// The banner is hidden only if an ad_script instance already exists.
		if (ad_script.instance == null) {
			return;
		}
		ad_script.GetInstance().hiedBanner ();
	}


	public static void passLevel_sly3(int level)
	{
		UnlockLevel (GameManager.cur_level + 1);
		// Unlike passLevel, this leaves cur_level and the stored curLevel unchanged, and it loads
		// the Passloading scene instead of loading.
		Application.LoadLevelAsync ("Passloading");
		if (ad_script.instance == null) {
			return;
		}
		ad_script.GetInstance().hiedBanner ();
	}


	public void loadLevel(int level)
	{
		// Passing beyond the last level, e.g. level 8 with Max_level 7, marks the game finished
		// but still stores 8 and loads the loading scene.
		if(level > Max_level)
		{
		
			SetIsPassOver ();
		}
		GameManager.cur_level = level;
		SetCurLevel (GameManager.cur_level);
		Application.LoadLevelAsync ("loading");

	}

	public void loadOver()
	{
		// Overwriting TimerID makes callbacks from any earlier ad timer fail the id check in
		// showNextAD.
		TimerID = timerManager.GetInstance ().addTimer (60f, 60f, showNextAD);
	}

	/// <summary>
	/// 10s显示下一个大插屏
	/// </summary>
	private void showNextAD(int id , object obj)
	{
		
		if(id != TimerID)
		{
			return;
		}
		// Ads are shown only while a game scene is active; the next interstitial is requested
		// after the delay in requestNextAD.
		if (gameSceneManager.instance == null) {
			return;
		}
		ad_script.GetInstance().showInter ();
		StartCoroutine (requestNextAD ());
	}

	IEnumerator requestNextAD()
	{
		yield return new WaitForSeconds (10.0f);
		ad_script.GetInstance().RequestInter ();
	}

	public void clear()
	{
		if (ad_script.instance != null) {
			ad_script.GetInstance().hiedBanner ();
		}

		int curPassLevel = PlayerPrefs.GetInt("curPassLevel" , 0);
		// Advances the stored progress one step at a time: with curPassLevel 2, finishing level 3
		// stores 3, while replaying level 2 or jumping to 5 leaves it at 2.
		if (curPassLevel + 1 == GameManager.cur_level) {
			PlayerPrefs.SetInt("curPassLevel" , GameManager.cur_level);
		}
	}

	public void heidAD()
	{
		ad_script.GetInstance().hiedBanner ();
	}
	public void showHeidAD()
	{
		ad_script.GetInstance().showHiedBanner ();
	}

	public Sprite loadUISprite(string path)
	{
		return Resources.Load (path,
			                typeof(Sprite)) as Sprite;
	}

	public Sprite loadUISpriteByCruLevel(string name)
	{
		// The path is prefixed with the in-memory level, e.g. level 3 and name bg load 3/bg; a
		// missing or non-sprite asset gives null.
		return Resources.Load (GameManager.cur_level+"/" + name,
			                typeof(Sprite)) as Sprite;
	}

	public static bool GetPJState()
	{
		int hasPJ = PlayerPrefs.GetInt ("hasPJ", 0);
		if (hasPJ == 1) {
			return true;
		}
		return false;
	}

	public static void BuyAD()
	{
		GetInstance().showWaiting (30);
		PurchaseManager.GetInstance().Buyproduct("siji_ads");
	}

	public static void SetPJState()
	{
		PlayerPrefs.SetInt ("hasPJ", 1);
	}

	public static int GetLevelState(int level)
	{
		// 0 means locked; UnlockLevel writes 1.
		return PlayerPrefs.GetInt ("levelUnlock"+level, 0);
	}
	public static void UnlockLevel(int level)
	{
		PlayerPrefs.SetInt ("levelUnlock"+level , 1);
	}

	public bool GetAllTips(int level)
	{
		int allTips = PlayerPrefs.GetInt ("allTips" + level, 0);
		if (allTips == 1)
		{
			return true;
		}
		return false;
	}

	public void RestoreAds()
	{
		PanelManager.GetInstance ().closeWaiting ();
		// The ads flag is stored before the ad script is told to remove ads.
		PlayerPrefs.SetInt ("ads", 1);
		deleADS ();
	}


	public void deleADS()
	{
		PanelManager.GetInstance ().closeWaiting ();
		ad_script.GetInstance().buyDeleAD();
	}

	public bool GetFristTips(int level)
	{
		int allTips = 0;
		// Level 1 defaults to 1, so its first hint is free before any purchase; other levels
		// default to locked.
		if(level ==1 )
		{
			allTips = PlayerPrefs.GetInt ("Tips1_" + level , 1);
		}else
		{
			allTips = PlayerPrefs.GetInt ("Tips1_" + level , 0);
		}
		
		if (allTips == 1)
		{
			return true;
		}
		return false;
	}

	public bool GetAllTip_allGame()
	{
		int allTips = PlayerPrefs.GetInt ("allTip" , 0);
		if (allTips == 1)
		{
			return true;
		}
		return false;
	}

	public bool GetLevelTips(int level , int page)
	{
		// The key is Tips, page, underscore, level, e.g. page 1 level 4 reads Tips1_4, the same
		// key GetFristTips reads and the gold path writes.
		int allTips = PlayerPrefs.GetInt ("Tips" + page + "_" + level , 0);
		if (allTips == 1)
		{
			return true;
		}
		return false;
	}

	public void reqHelp12()
	{
		int curlevel=GameManager.cur_level;


		// A per-level full unlock, the first hint or an all-game unlock opens help without cost;
		// unlike reqHelp, this variant sets no cooldown.
		if(GetAllTips(curlevel) || GetFristTips(curlevel) || GetAllTip_allGame())
		{
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
	}
		}else
		{
			if(getGoldCount() >= 5)
			{
				// Spends 5 gold, e.g. 8 stored leaves 3, then sets Tips1_ so the call to reqHelp
				// finds the hint unlocked.
				int goldCount = getGoldCount () - 5;
				PlayerPrefs.SetInt ("goldCount", goldCount);
				addGold (goldCount);
				PlayerPrefs.SetInt ("Tips1_" + curlevel , 1);
				reqHelp ();
			}else
			{
				// With too little gold, the store panel opens instead.
				showStore ();
				return;
			}
		}
	}

	public void StartCD()
	{
		int CD = PlayerPrefs.GetInt ("CD", 0);
		if (CD > 0) {
			// Registers dcop to count the stored CD down; nothing is registered when no cooldown
			// is pending.
			timerManager.GetInstance ().addTimer (0f, 1f, dcop);
		}
	}

	private void dcop(int id , object obj)
	{
		// Each tick lowers the stored CD by one, e.g. 150 takes 150 ticks to reach 0, and the tick
		// after that cancels this timer. Because the value is stored, a restart resumes from where
		// it stopped.
		int CDN = PlayerPrefs.GetInt ("CD", 0);
		if(CDN > 0)
		{
			CDN--;
			PlayerPrefs.SetInt ("CD", CDN);
		}else
		{
			timerManager.GetInstance ().cancelTimer(id);
			PlayerPrefs.SetInt ("CD", 0);
		}
	}

	public void reqHelp()
	{
		int CD = PlayerPrefs.GetInt ("CD", 0);
		// During the cooldown, a message with the remaining count is shown, and neither help nor
		// gold changes.
		if (CD != 0) {
			GetInstance().showMessage (otherInfo.getInfo(26) , CD + otherInfo.getInfo(37));
			return;
		}
		int curlevel=GameManager.cur_level;
		
		if(GetAllTips(curlevel) || GetFristTips(curlevel) || GetAllTip_allGame())
		{
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance ().LoadOther ("help/helpPanel", GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
			}
			// Each opening of help through this path starts a new cooldown of 150 counts.
			PlayerPrefs.SetInt ("CD", 150);
			StartCD ();
		}else
		{
			if(getGoldCount() >= 5)
			{
				int goldCount = getGoldCount () - 5;
				PlayerPrefs.SetInt ("goldCount", goldCount);
				addGold (goldCount);
				PlayerPrefs.SetInt ("Tips1_" + curlevel , 1);
				// The recursive call takes the unlocked branch now that Tips1_ is 1 and CD is
				// still 0, so it opens help and starts the cooldown.
				reqHelp ();
			}else
			{
				showStore ();
				return;
			}
		}
	}

	public void reqHelp11()
	{
		int curlevel=GameManager.cur_level;

		// This variant ignores the all-game unlock and, without enough gold, starts a purchase of
		// the current level's help product instead of opening the store.
		if(GetAllTips(curlevel) || GetFristTips(curlevel))
		{
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			}
		}else
		{
			if(getGoldCount() >= 5)
			{
				int goldCount = getGoldCount () - 5;
				PlayerPrefs.SetInt ("goldCount", goldCount);
				addGold (goldCount);
				PlayerPrefs.SetInt ("Tips1_" + curlevel, 1);
				reqHelp ();
			} else
			{
				buyHelp ();
				return;
			}
		}
	}

	public void showStore()
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/storePanel" , GameObject.Find("Canvas_ui/Root").transform);
	}

	public void BuyProduct(string productName)
	{
		// The waiting panel closes itself after 30 unless a purchase callback closes it first.
		GetInstance ().showWaiting (30);
		PurchaseManager.GetInstance ().Buyproduct (productName);
	}


	public void buyHelp()
	{
		GetInstance().showWaiting (30);
		PurchaseManager.GetInstance().Buyproduct(PurchaseManager.GetProductName(cur_level));
	}

	public void buyAllHelp()
	{
		BuyProduct ("siji_allhelp");
	}

	public void Failed()
	{
		GetInstance().closeWaiting ();
		closeWaiting_ ();
	}

	/// <summary>
	/// 购买金币回调
	/// </summary>
	public void Buyhelp()
	{
		GetInstance().closeWaiting ();
		reqHelp ();
	}


	public int getGoldCount()
	{
		// New players start with 3 gold.
		return PlayerPrefs.GetInt ("goldCount" , 3);
	}

	public void setGoldCount(int addCount)
	{
		int goldCount = PlayerPrefs.GetInt ("goldCount", 3);
		// addCount is a delta: 3 stored plus 10 gives 13, and a negative value subtracts.
		goldCount = addCount+goldCount;
		PlayerPrefs.SetInt ("goldCount" , goldCount);

		addGold (getGoldCount ());

		// The home panel's label is refreshed too when that panel exists.
		if (homePanel.instance != null) {
			homePanel.instance.upDataGold();
		}
	}
	/// <summary>
	/// 加金币
	/// </summary>
	/// <param name="gold">Gold.</param>
	public void addGold(int gold)
	{
		// The label is updated only inside a game scene with a non-zero level; the waiting panel
		// is closed in either case.
		if (cur_level != 0 && gameSceneManager.instance != null) 
		{
			GameObject.Find ("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text").GetComponent<Text> ().text = "X" + GameManager.GetInstance().getGoldCount ();
		}

		PanelManager.GetInstance().closeWaiting();
	}

	public void closeWaiting()
	{
		PanelManager.GetInstance().closeWaiting();
		closeWaiting_ ();
	}

	public void showWaiting(int second)
	{
		// No waiting panel is shown in the macOS editor.
		if (Application.platform == RuntimePlatform.OSXEditor) {
			return;
		}
		// Any earlier waiting panel is destroyed first, so waitingPanel tracks at most one.
		closeWaiting_ ();
		GameObject go = Resources.Load ("Prefabs/public/waiting") as GameObject;
		go = Instantiate (go);
		// Outside a game scene the panel goes under Canvas_scene; inside one, it goes under the UI
		// root.
		if (gameSceneManager.instance == null) {
			go.transform.SetParent (GameObject.Find ("Canvas_scene").transform , false);
		} else {
			go.transform.SetParent (GameObject.Find ("Canvas_ui/Root").transform , false);
		}
		go.gameObject.SetActive (true);

		waitingPanel = go;
		// A second of 0 leaves the panel open until closeWaiting_ is called.
		if (second != 0) {
			StartCoroutine (closeCoro (second));
		}
	}

	public void closeWaiting_()
	{
		if (waitingPanel != null) {
			Destroy (waitingPanel);
			waitingPanel = null;
		}
	}
	public static int GetStep(int avatarType)
	{
		// Each avatarType has its own step counter, starting at 1.
		return PlayerPrefs.GetInt("step"+avatarType , 1);
	}
	public static void SetStep(int count , int avatarType)
	{
		PlayerPrefs.SetInt("step"+avatarType , count);
	}
	public void showTip(int id)
	{
		// tipPanelOBJ is shared with the other showTip overload, so a panel of the other kind
		// lacks this component and triggers a fresh load.
		if (tipPanelOBJ == null || tipPanelOBJ.GetComponent<showTipPanel> () == null) {
			tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel" , GameObject.Find("Canvas_ui/Root").transform)as GameObject;
		}
		tipPanelOBJ.GetComponent<showTipPanel> ().showTalk (id);
	}


	public delegate void talkOverCallback();
	public void showTip(int id , float showTime , showTipPanel_new.OverCallback cb = null)
	{
		if (tipPanelOBJ == null || tipPanelOBJ.GetComponent<showTipPanel_new> () == null) {
			tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel_new" , GameObject.Find("Canvas_ui/Root").transform)as GameObject;
		}
		
		tipPanelOBJ.GetComponent<showTipPanel_new> ().showTalk (id , showTime , cb);
	}

	public static void SetPassLevel(int level)
	{
		PlayerPrefs.SetInt ("isPassLevel"+level , 1);
	}
	public static bool GetPassLevel(int level)
	{
		int isPass = PlayerPrefs.GetInt ("isPassLevel" + level, 0);
		if (isPass == 1) {
			return true;
		}
		return false;
	}

	public void showTalk(int id , readMessagePanel.talkOverCallback CB = null , string root="Canvas_scene/PanelRoot")
	{
		// On the Windows player no talk panel is shown and the callback runs at once, so callers
		// still continue.
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			if (CB != null) {
				CB ();
			}
			return;
		}
		// Any open talk panel is closed before the new one loads, so only one is tracked.
		if (talkPanelOBJ != null) {
			talkPanelOBJ.GetComponent<readMessagePanel>().close();
			talkPanelOBJ = null;
		}
		talkPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/talkPanel", GameObject.Find(root).transform) as GameObject;
		talkPanelOBJ.GetComponent<readMessagePanel>().showTalk(id , CB  );
	}


	public void showSele(int id , readSeleInfoPanel.seleOverCallback CB = null)
	{
		// Nothing is reused here: each call loads another selection panel and overwrites
		// SelePanelOBJ.
		SelePanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/selePanel", GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
		SelePanelOBJ.GetComponent<readSeleInfoPanel>().showTalk(id , CB );
	}

	public void showSelep(int id, float time)
	{

		PanelManager.GetInstance ().LoadOther ("Prefabs/public/sleepPanel", GameObject.Find ("Canvas_ui/Root").transform);
		// The tip id travels as the timer's object argument and is unboxed back to int in
		// showTipOBJ.
		timerManager .GetInstance ().addTimer (time , showTipOBJ , id);
	}

	void showTipOBJ(int id , object obj)
	{
		// The cast requires obj to hold a boxed int, as showSelep passes.
		showTip ((int)obj);
	}

	IEnumerator closeCoro(int second)
	{
		// Only the panel this timeout was started for is closed.
		GameObject panel = waitingPanel;
		yield return new WaitForSeconds (second);
		// If showWaiting ran again during the wait, waitingPanel holds the newer panel, and that
		// panel is left open.
		if (waitingPanel == panel)
			closeWaiting_ ();
	}

	public void goToWB()
	{
		// Each of these four methods passes a fixed address string to Unity.Lang.Utils.isC4NOP.
		Unity.Lang.Utils.isC4NOP ("http://weibo.com/rentador22");
	}
	public void goToFace()
	{
		Unity.Lang.Utils.isC4NOP ("https://www.facebook.com/rentadorgame/");
	}

	public void goToPJ()
	{
		Unity.Lang.Utils.isC4NOP ("market://details?id=com.rentador.siji");
	}

	public void moGame()
	{
		Unity.Lang.Utils.isC4NOP ("https://play.google.com/store/apps/developer?id=milanex");
	}
}
