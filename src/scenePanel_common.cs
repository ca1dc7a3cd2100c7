/*
 * Runs one scene panel: a background that slides and fills in, a black cover that fades away, and
 * up to 21 named buttons whose visibility and flags are rebuilt from SQLManager for the current
 * level and scene. Unity calls Awake, then OnEnable, then Start. Awake caches the animated parts,
 * OnEnable plays the slide-in and the fade, and Start finds the buttons, wires Click and runs the
 * first initData. Every later re-enable runs initData again, and that is the isInit flag's job.
 * Clicks route to gameSceneManager panels or to a level change. The Over methods save progress and
 * raise the matching valueChange event, and the return button plays the slide-out in reverse
 * before handing control back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Awake registers the instance under its GameObject name with "(Clone)" removed, so an
/// instantiated copy registers under the same name as the prefab.
/// </summary>
public class scenePanel_common : MonoBehaviour {
    /// <summary>
    /// This is the container "mask11/root/bg". Every button, sceneOBJ, showOBJ, mask and item root
    /// is looked up beneath it.
    /// </summary>
    Transform root;
    /// <summary>
    /// This is the scene number. It is used as a key in every SQLManager call here and in the
    /// default panel names built by initStr.
    /// </summary>
    public int Cur_scene;

    /// <summary>
    /// These are filled in Start from the children "btn_1" to "btn_21" of root. Click tells which
    /// button fired by comparing references against them.
    /// </summary>
    Transform btn_1;
    Transform btn_2;
    Transform btn_3;
    Transform btn_4;
    Transform btn_5;
    Transform btn_6;
    Transform btn_7;
    Transform btn_8;
    Transform btn_9;
    Transform btn_10;
    Transform btn_11;
    Transform btn_12;
    Transform btn_13;
    Transform btn_14;
    Transform btn_15;
    Transform btn_16;
    Transform btn_17;
    Transform btn_18;
    Transform btn_19;
    Transform btn_20;
    Transform btn_21;


    /// <summary>
    /// These are cached by init. The UseItem methods activate named children of them.
    /// </summary>
    Transform sceneOBJ1;
    Transform sceneOBJ2;
    Transform sceneOBJ3;
    Transform sceneOBJ4;
    Transform sceneOBJ5;
    Transform sceneOBJ6;
    Transform sceneOBJ7;
    Transform sceneOBJ8;
    /// <summary>
    /// This holds the children that heidShowOBJ hides by name.
    /// </summary>
    Transform showOBJ;

    /// <summary>
    /// This is the full-screen Image that OnEnable sets to opaque black and fades out. Start clears
    /// its raycastTarget.
    /// </summary>
    Transform maskObj;


    /// <summary>
    /// This is the panel name shown by the button with the same number. initStr gives an empty name
    /// a default, except str7, str8 and str9. An empty str9 makes btn_9 go back instead.
    /// </summary>
    public string str1;
    public string str2;
    public string str3;
    public string str4;
    public string str5;
    public string str6;
    public string str7;
    public string str8;
    public string str9;
    public string str10;
    public string str11;
    public string str12;
    public string str13;
    public string str14;
    public string str15;
    public string str16;
    public string str17;
    public string str18;
    public string str19;
    public string str20;
    public string str21;

    /// <summary>
    /// There is no flag for 7, 8 or 9. initData skips those numbers, and ChangeValueToFlase would
    /// find no field for them.
    /// </summary>
    public bool isOver1;
    public bool isOver2;
    public bool isOver3;
    public bool isOver4;
    public bool isOver5;
    public bool isOver6;
    public bool isOver10;
    public bool isOver11;
    public bool isOver12;
    public bool isOver13;
    public bool isOver14;
    public bool isOver15;
    public bool isOver16;
    public bool isOver17;
    public bool isOver18;
    public bool isOver19;
    public bool isOver20;
    public bool isOver21;

    /// <summary>
    /// OverEvent1 to OverEvent5 set these only in memory. initData reloads flags 1 to 4 from the
    /// database, and it never touches flag 5.
    /// </summary>
    public bool eventOver1;
    public bool eventOver2;
    public bool eventOver3;
    public bool eventOver4;
    public bool eventOver5;

    //点击过的btn
    public Transform NewClickBtn;

    /// <summary>
    /// This is a comma-separated list of button numbers, for example "3,7". Start removes the click
    /// component from each listed button, so those buttons stay visible but do nothing.
    /// </summary>
    public string noEventList;

    /// <summary>
    /// This level number is passed to GameManager.passLevel_sly3 when btn_21 is clicked.
    /// </summary>
    public int nextLevel;

    /// <summary>
    /// changeValueEvent raises these, one per index. Indexes 1 to 4 are shared: the Over1 to Over4
    /// calls and the eventOver1 to eventOver4 reload in initData raise the same valueChange1 to
    /// valueChange4.
    /// </summary>
    public delegate void EventHandler(bool value);
    public event EventHandler valueChange1;
    public event EventHandler valueChange2;
    public event EventHandler valueChange3;
    public event EventHandler valueChange4;
    public event EventHandler valueChange5;
    public event EventHandler valueChange6;
    public event EventHandler valueChange10;
    public event EventHandler valueChange11;
    public event EventHandler valueChange12;
    public event EventHandler valueChange13;
    public event EventHandler valueChange14;
    public event EventHandler valueChange15;
    public event EventHandler valueChange16;
    public event EventHandler valueChange17;
    public event EventHandler valueChange18;
    public event EventHandler valueChange19;
    public event EventHandler valueChange20;
    public event EventHandler valueChange21;
    public event EventHandler valueChange22;


     bool isInit;//代表onEnable第一次执行完了。

    Transform bgbg;
    Transform bg111;
    Transform mask11;
    Transform returnBtn;
    /// <summary>
    /// Awake must run before OnEnable, because _open uses bg111, bgbg, mask11, returnBtn and the
    /// two x positions that are set here.
    /// </summary>
    void Awake()
    {
        root = transform.Find("mask11/root/bg");
        // _open slides bg111 from startposx (370) to this x (-356) over one second. _close slides
        // it back.
        endposx = -356;
        string name = this.gameObject.name.Replace("(Clone)", string.Empty);
        gameSceneManager.instance.registerGlobalOBJ(name, this.gameObject);


        bgbg = transform.Find("bg");
        bg111 = transform.Find("11");
        mask11 = transform.Find("mask11");
        returnBtn = transform.Find("returnBtn");
        startposx = 370;
        NewEventInterface.AddOnEvent(returnBtn, returnop);
    }

	/// <summary>
	/// The button is hidden at once so it cannot start a second close while the slide-out is
	/// running.
	/// </summary>
	void returnop(Transform tr) {
		returnBtn.gameObject.SetActive (false);
		_close ();
	}
    /// <summary>
    /// The tweens with duration 0 snap every animated part to its closed pose: fill 0, mask width
    /// -1.5, anchor x 323.8. The one-second tweens then open them to fill 1, width 657.1 and anchor
    /// x -5.5.
    /// </summary>
    void _open() {
        
        // The flag is raised before the animation starts. _close and OnDestroy clear it.
        gameSceneManager.isUIShow = true;
		returnBtn.gameObject.SetActive (false);

        bg111.DOLocalMoveX(startposx, 0);//设置开始位置;
        bgbg.GetComponent<Image>().DOFillAmount(0, 0);
        mask11.GetComponent<RectTransform>().DOSizeDelta(new Vector2(-1.5f, mask11.GetComponent<RectTransform>().sizeDelta.y), 0);
        mask11.GetComponent<RectTransform>().DOAnchorPosX(323.8f, 0);
        bg111.DOLocalMoveX(endposx, 1);//移动；
       bgbg .GetComponent<Image>().DOFillAmount(1,1);
        mask11.GetComponent<RectTransform>().DOSizeDelta(new Vector2(657.1f, mask11.GetComponent<RectTransform>().sizeDelta.y), 1);
        // The OnKill callback runs when this anchor tween ends or is killed. Only then do the
        // return button and the item root appear again.
        mask11.GetComponent<RectTransform>().DOAnchorPosX(-5.5f, 1).OnKill(() => {
			returnBtn.gameObject.SetActive (true);
		uiManager.instance.showItemRoot ();
        });
    }

    /// <summary>
    /// This plays the opening in reverse over one second. The item root is hidden immediately, and
    /// the panel is handed back only after the anchor tween is killed.
    /// </summary>
    void _close()
    {
       
        bg111.DOLocalMoveX(startposx, 1);

        bgbg.GetComponent<Image>().DOFillAmount(0,1);
        mask11.GetComponent<RectTransform>().DOSizeDelta(new Vector2(-1.5f, mask11.GetComponent<RectTransform>().sizeDelta.y),1);
        uiManager.instance.heidItemRoot();
        mask11.GetComponent<RectTransform>().DOAnchorPosX(323.8f, 1).OnKill(()=> {

            // The panel is reparented under gameSceneManager with its local layout kept. The game
            // then returns to the previous panel through lastPanel(true, false).
            transform.SetParent(gameSceneManager.instance.transform,false);
            gameSceneManager.isUIShow = false;
            gameSceneManager.instance.lastPanel(true, false);
        });

        
    }


    /// <summary>
    /// This runs on every activation. On the first one it runs before Start, so root exists but the
    /// button fields and maskObj are not set yet.
    /// </summary>
    void OnEnable() {
        _open();

        // The scene number is written both to the static field and through SetCurScene, before
        // initData reads GameManager state.
        GameManager.cur_scene = Cur_scene;

        GameManager.GetInstance().SetCurScene(Cur_scene);

        // On first activation Start has not cached the mask yet, so it is looked up here.
        if (maskObj == null)
        {
            maskObj = root.Find("mask");
            
        }

        // The mask is made fully opaque black and faded to clear over one second, then deactivated
        // when the fade tween is killed.
        maskObj.gameObject.SetActive(true);

        maskObj.GetComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, 1);

        maskObj.GetComponent<UnityEngine.UI.Image>().DOFade(0, 1).OnKill(() => {
            maskObj.gameObject.SetActive(false);
        });

        // isInit is false on the first activation. Start runs initData itself, after the buttons
        // exist. Every later enable reloads the state here.
        if (isInit)
        {
            initData();
        }
    }

    /// <summary>
    /// This resets the mask to full opacity at once, so the next OnEnable starts from black.
    /// </summary>
    void OnDisable()
    {
        maskObj.GetComponent<UnityEngine.UI.Image>().DOFade(1, 0);
    }

    /// <summary>
    /// This clears the global UI flag in case the panel is destroyed without going through _close.
    /// </summary>
    void OnDestroy() {

        gameSceneManager.isUIShow = false;
    }
    /// <summary>
    /// Awake sets these to 370 and -356. They are the two x positions of bg111, used by _open and
    /// _close.
    /// </summary>
    float startposx;
    float endposx;

    void Start() {
        btn_1 = root.Find("btn_1");
        btn_2 = root.Find("btn_2");
        btn_3 = root.Find("btn_3");
        btn_4 = root.Find("btn_4");
        btn_5 = root.Find("btn_5");
        btn_6 = root.Find("btn_6");
        btn_7 = root.Find("btn_7");
        btn_8 = root.Find("btn_8");
        btn_9 = root.Find("btn_9");
        btn_10 = root.Find("btn_10");
        btn_11 = root.Find("btn_11");
        btn_12 = root.Find("btn_12");
        btn_13 = root.Find("btn_13");
        btn_14 = root.Find("btn_14");
        btn_15 = root.Find("btn_15");
        btn_16 = root.Find("btn_16");
        btn_17 = root.Find("btn_17");
        btn_18 = root.Find("btn_18");
        btn_19 = root.Find("btn_19");
        btn_20 = root.Find("btn_20");
        btn_21 = root.Find("btn_21");
        
        showOBJ = root.Find("showOBJ");

         // This assignment repeats the lookup from OnEnable, so Start has the mask even if
         // OnEnable found it first.
         maskObj = root.Find("mask");

        // With raycastTarget off, the black cover does not take clicks while it fades or while
        // openMask shows it.
        maskObj.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;

        // init must run before initData, because the UseItem methods depend on it. initStr must
        // run before any Click.
        init();

        initStr();

      
      
        NewEventInterface.AddOnEvent(btn_1, Click);
        NewEventInterface.AddOnEvent(btn_2, Click);
        NewEventInterface.AddOnEvent(btn_3, Click);
        NewEventInterface.AddOnEvent(btn_4, Click);
        NewEventInterface.AddOnEvent(btn_5, Click);
        NewEventInterface.AddOnEvent(btn_6, Click);
        NewEventInterface.AddOnEvent(btn_7, Click);
        NewEventInterface.AddOnEvent(btn_8, Click);
        NewEventInterface.AddOnEvent(btn_9, Click);
        NewEventInterface.AddOnEvent(btn_10, Click);
        NewEventInterface.AddOnEvent(btn_11, Click);
        NewEventInterface.AddOnEvent(btn_12, Click);
        NewEventInterface.AddOnEvent(btn_13, Click);
        NewEventInterface.AddOnEvent(btn_14, Click);
        NewEventInterface.AddOnEvent(btn_15, Click);
        NewEventInterface.AddOnEvent(btn_16, Click);
        NewEventInterface.AddOnEvent(btn_17, Click);
        NewEventInterface.AddOnEvent(btn_18, Click);
        NewEventInterface.AddOnEvent(btn_19, Click);
        NewEventInterface.AddOnEvent(btn_20, Click);
        NewEventInterface.AddOnEvent(btn_21, Click);




        initData();
        // A button number in the list that has no matching child makes root.Find return null, so
        // every entry must name an existing button.
        if (noEventList!=string.Empty) {
            string[] str = noEventList.Split(',');
            for (int i =0;i<str.Length;i++) {
                GameObject.Destroy(root.Find("btn_" + str[i]).GetComponent<NewEventInterface>());
            }
        }
     


        // This is set last, so a re-enable calls initData only after a full Start.
        isInit = true;

    }

    /// <summary>
    /// This shows the mask and hides it again 0.3 seconds later through the timerManager callback.
    /// </summary>
    public void openMask() {
        maskObj.gameObject.SetActive(true);
        timerManager.GetInstance().addTimer(0.3f, heidMask);
    }
    /// <summary>
    /// The parameters match the timer callback signature. Both are ignored.
    /// </summary>
    void heidMask(int id,object obj) {
        maskObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// This splits on '_' and returns the second piece, or the whole string if there is no '_'. For
    /// example, "s3_guizi1" gives "guizi1", "a_b_c" gives "b" and "abc" gives "abc".
    /// </summary>
    private string GetItemIndex(string str) {
        string[] itemIndex = str.Split('_');
        string resIndex = string.Empty;
        if (itemIndex.Length>1) {
            resIndex = itemIndex[1];
        }else {
            resIndex = itemIndex[0];
        }
        return resIndex;
    }
    /// <summary>
    /// 改变鬼子状态
    /// </summary>
    /// <param name="Overed_Dont_Open_guizi"></param>
    public void changeDontOpenGuizi(string Overed_Dont_Open_guizi)
    {
        // "-1" means "nothing to change" and returns before any lookup. An empty string also does
        // nothing.
        if (Overed_Dont_Open_guizi== "-1")
        {
            return;
        }
        // For example, "2,15" hides btn_2 and btn_15. Numbers without a matching button are
        // skipped, so a list may name buttons this scene does not have.
        if (Overed_Dont_Open_guizi != string.Empty)
        {
            //2015-11-21修改，处理跨关卡场景的问题
            string[] indexStr = Overed_Dont_Open_guizi.Split(',');
            for (int i = 0; i < indexStr.Length; i++)
            {
                // root.Find runs twice for each entry, once to test for null and once to act.
                if (root.Find("btn_" + indexStr[i]) != null)
                {
                    root.Find("btn_" + indexStr[i]).gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// This mirrors changeDontOpenGuizi: "-1" and empty do nothing, and each existing btn_N in the
    /// comma-separated list is activated.
    /// </summary>
    public void changeOpenGuizi(string Overed_Open_guizi)
    {
        if (Overed_Open_guizi == "-1")
        {
            return;
        }
        if (Overed_Open_guizi != string.Empty)
        {
            string[] guiziStr = Overed_Open_guizi.Split(',');
            for (int i = 0; i < guiziStr.Length; i++)
            {
                if (root.Find("btn_" + guiziStr[i]) != null)
                {
                    root.Find("btn_" + guiziStr[i]).gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// There is no null check here. Each comma-separated name must be a direct child of showOBJ, or
    /// Find returns null and the call throws.
    /// </summary>
    public void heidShowOBJ(string heidShowOBJName) {
        if (heidShowOBJName != string.Empty) {
            string[] hideOBJ = heidShowOBJName.Split(',');
            for (int i=0;i<hideOBJ.Length; i++) {
                showOBJ.Find(hideOBJ[i]).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// This saves state 0 for this index in the current level and scene, clears the matching isOver
    /// field by reflection, and raises the index's event with false.
    /// </summary>
    public void ChangeValueToFlase(int index) {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level,Cur_scene,index,0);
        // The field is looked up as "isOver" + index. Only 1 to 6 and 10 to 21 exist, so any other
        // index finds no field and SetValue fails.
        GetType().GetField("isOver" + index).SetValue(this, false);
        changeValueEvent(index, false);
    }
    /// <summary>
    /// This rebuilds the whole scene from stored state, in order: isOver flags, the openGuiziRoot
    /// children, event flags, placed sceneOBJ items, and pickups under getItemRoot. It then applies
    /// the open list and after that the don't-open list. Because of that order, a button in both
    /// lists ends hidden.
    /// </summary>
    public void initData()
    {
        // Only the isOver fields are set in this loop. No valueChange event is raised for them,
        // unlike Over1 to Over21.
        for (int i = 1; i <= 21; i++)
        {
            int overState = SQLManager.GetInstance().GetOverGuiZi(GameManager.cur_level, Cur_scene, i);
            int overState2 = SQLManager.GetInstance().GetOverGuiZi(GameManager.cur_level, Cur_scene, i);
            bool isShow = false;
            bool isShow2 = false;
            if (overState == 1)
            {
                isShow = true;
            }
            if (overState2 == 1)
            {
                isShow2 = true;
            }
            // Numbers 7, 8 and 9 have no isOver field, so they are skipped before the reflective
            // set.
            if (i == 7|| i == 8 || i == 9)
                continue;
            GetType().GetField("isOver" + i).SetValue(this, isShow);

        }
        //----------------------------------------展示场景鬼子
        Transform openGuiziRoot = root.Find("openGuiziRoot");
        // Each child of openGuiziRoot is shown when its stored state is above zero and hidden
        // otherwise.
        for (int i = 0; i < openGuiziRoot.childCount; i++)
        {
            int GetOpenGuiziState = SQLManager.GetInstance().GetGuiZiState(openGuiziRoot.GetChild(i).name, GameManager.cur_level, Cur_scene);

            if (GetOpenGuiziState > 0)
            {
                openGuiziRoot.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                openGuiziRoot.GetChild(i).gameObject.SetActive(false);
            }

            if (openGuiziRoot.GetChild(i).childCount > 0)
            {

                for (int j = 0; j < openGuiziRoot.GetChild(i).childCount; j++)
                {
                    // A grandchild is shown only while its stored "got" state is false. Once
                    // picked up, it stays hidden on every reload.
                    bool GetOpenGuiziItemState = SQLManager.GetInstance().GetGetItemState(openGuiziRoot.GetChild(i).GetChild(j).name, GameManager.cur_level);
                    //关卡初始化后，谁的值为true（已经隐形），就要把它显示出来。
                    openGuiziRoot.GetChild(i).GetChild(j).gameObject.SetActive(!GetOpenGuiziItemState);
                }

            }
        }
        //--------------------------------------隐性后的触发事件
        for (int i = 1; i <= 4; i++)
        {
            // For i = 1 to 4, a stored value of 1 sets eventOveri to true, and any other value
            // sets it to false. Each result is also raised through valueChange1 to valueChange4.
            int overEvent = SQLManager.GetInstance().GetOverEvent(GameManager.cur_level, Cur_scene, i);
            bool value = false;
            if (overEvent == 1)
            {
                value = true;
            }
            GetType().GetField("eventOver" + i).SetValue(this, value);
            changeValueEvent(i, value);
        }
        ////-------------------------------------显示改img

        for (int i = 1; i <= 8; i++)
        {
            // root.Find("sceneOBJ" + i) is used rather than the cached fields. Each of the eight
            // objects must exist, or childCount throws.
            Transform t = root.Find("sceneOBJ" + i);
            if (t.childCount > 0)
            {
                for (int j = 0; j < t.childCount; j++)
                {
                    bool putItemState = SQLManager.GetInstance().GetPutItemState(t.GetChild(j).name, GameManager.cur_level, Cur_scene);
                    // Children with a stored put state are activated. Children without one are
                    // left as they are, so this can only add visible items, never hide them.
                    if (putItemState)
                    {
                        t.GetChild(j).gameObject.SetActive(true);
                    }
                }
            }
        }

        Transform GetItemRoot = root.Find("getItemRoot");
        for (int i = 0; i < GetItemRoot.childCount; i++)
        {
            bool GetItemState = SQLManager.GetInstance().GetGetItemState(GetItemRoot.GetChild(i).name, GameManager.cur_level);
            // These are pickups, shown until the stored "got" state turns true.
            GetItemRoot.GetChild(i).gameObject.SetActive(!GetItemState);
        }

        //读取救赎鬼子
        changeOpenGuizi(SQLManager.GetInstance().GetAllCanOpenName(GameManager.cur_level, Cur_scene));
        //读取打死场景鬼子
        changeDontOpenGuizi(SQLManager.GetInstance().GetAllDontCanOpenName(GameManager.cur_level, Cur_scene));
    }

    /// <summary>
    /// This caches the eight sceneOBJ containers for UseItem1 to UseItem8. Start calls it before
    /// initData.
    /// </summary>
    void init() {
        sceneOBJ1 = root.Find("sceneOBJ1");
        sceneOBJ2 = root.Find("sceneOBJ2");
        sceneOBJ3 = root.Find("sceneOBJ3");
        sceneOBJ4 = root.Find("sceneOBJ4");
        sceneOBJ5 = root.Find("sceneOBJ5");
        sceneOBJ6 = root.Find("sceneOBJ6");
        sceneOBJ7 = root.Find("sceneOBJ7");
        sceneOBJ8 = root.Find("sceneOBJ8");

    }

    /// <summary>
    /// An empty name is replaced with "s" + Cur_scene + "_guizi" + N. For example, with Cur_scene
    /// 3, an empty str5 becomes "s3_guizi5". Names set in the inspector are kept. str7, str8 and
    /// str9 have no default.
    /// </summary>
    void initStr() {
        if (str1 == string.Empty)
        {
            str1 = "s" + Cur_scene + "_guizi1";
        }
        if (str2 == string.Empty)
        {
            str2 = "s" + Cur_scene + "_guizi2";
        }
        if (str3 == string.Empty)
        {
            str3 = "s" + Cur_scene + "_guizi3";
        }
        if (str4 == string.Empty)
        {
            str4 = "s" + Cur_scene + "_guizi4";
        }
        if (str5 == string.Empty)
        {
            str5 = "s" + Cur_scene + "_guizi5";
        }
        if (str6 == string.Empty)
        {
            str6 = "s" + Cur_scene + "_guizi6";
        }
        if (str10 == string.Empty)
        {
            str10 = "s" + Cur_scene + "_guizi10";
        }
        if (str11 == string.Empty)
        {
            str11 = "s" + Cur_scene + "_guizi11";
        }
        if (str12 == string.Empty)
        {
            str12 = "s" + Cur_scene + "_guizi12";
        }
        if (str13 == string.Empty)
        {
            str13 = "s" + Cur_scene + "_guizi13";
        }
        if (str14 == string.Empty)
        {
            str14 = "s" + Cur_scene + "_guizi14";
        }
        if (str15 == string.Empty)
        {
            str15 = "s" + Cur_scene + "_guizi15";
        }
        if (str16 == string.Empty)
        {
            str16 = "s" + Cur_scene + "_guizi16";
        }
        if (str17 == string.Empty)
        {
            str17 = "s" + Cur_scene + "_guizi17";

        }
        if (str18 == string.Empty)
        {
            str18 = "s" + Cur_scene + "_guizi18";

        }
        if (str19 == string.Empty)
        {
            str19 = "s" + Cur_scene + "_guizi19";

        }
        if (str20 == string.Empty)
        {
            str20 = "s" + Cur_scene + "_guizi20";

        }
        if (str21 == string.Empty)
        {
            str21 = "s" + Cur_scene + "_guizi21";

        }
    }

   /// <summary>
   /// This makes the previous panel call with flags (false, true), loads the PJPanel prefab under
   /// Canvas_scene/PanelRoot and plays the door sound.
   /// </summary>
   public void openDoor() //打开屋门
    {
        gameSceneManager.instance.lastPanel(false, true);
        PanelManager.GetInstance().LoadOther("Prefabs/public/PJPanel",GameObject.Find("Canvas_scene/PanelRoot").transform);
        audioManager.GetInstance().PlaySoundEffect("music/openDoor");
        // btn_20 is swapped for btn_21, so the next click goes through the btn_21 branch of Click
        // to the level change.
        btn_20.gameObject.SetActive(false);
        btn_21.gameObject.SetActive(true);
    }

    /// <summary>
    /// This activates the named child of sceneOBJ1, and the other UseItem methods do the same for
    /// their own containers. Each name must exist under that container. The change is not saved
    /// here, and on reload initData shows a child only if its stored put state is true.
    /// </summary>
    public void UseItem1(string str)
    {
        sceneOBJ1.Find(str).gameObject.SetActive(true);
    }
    public void UseItem2(string str)
    {
        sceneOBJ2.Find(str).gameObject.SetActive(true);

    }
    public void UseItem3(string str)
    {
        sceneOBJ3.Find(str).gameObject.SetActive(true);
    }
    public void UseItem4(string str)
    {
        sceneOBJ4.Find(str).gameObject.SetActive(true);
    }
    public void UseItem5(string str)
    {
        sceneOBJ5.Find(str).gameObject.SetActive(true);
    }
    public void UseItem6(string str)
    {
        sceneOBJ6.Find(str).gameObject.SetActive(true);

    }
    public void UseItem7(string str)
    {
        sceneOBJ7.Find(str).gameObject.SetActive(true);
    }
    public void UseItem8(string str)
    {
        sceneOBJ8.Find(str).gameObject.SetActive(true);
    }


    /// <summary>
    /// This sets the flag only. Nothing is saved and no event is raised.
    /// </summary>
    public void OverEvent2() {
        eventOver2 = true;
    }
    public void OverEvent1() {
        eventOver1 = true;
    }

    public void OverEvent3()
    {
        eventOver3 = true;
    }

    public void OverEvent4()
    {
        eventOver4 = true;
    }

    public void OverEvent5()
    {
        eventOver5 = true;
    }
    /// <summary>
    /// 逻辑监听
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    void changeValueEvent(int index, bool value)
    {
        // This raises the event for the index only if it has subscribers. Indexes 7, 8, 9 and any
        // unlisted value fall to the default and raise nothing.
        switch (index)
        {
            case 1:
                if (valueChange1 != null)
                {
                    valueChange1(value);
                }
                break;
            case 2:
                if (valueChange2 != null)
                {
                    valueChange2(value);
                }
                break;
            case 3:
                if (valueChange3 != null)
                {
                    valueChange3(value);
                }
                break;
            case 4:
                if (valueChange4 != null)
                {
                    valueChange4(value);
                }
                break;
            case 5:
                if (valueChange5 != null)
                {
                    valueChange5(value);
                }
                break;
            case 6:
                if (valueChange6 != null)
                {
                    valueChange6(value);
                }
                break;
            case 10:
                if (valueChange10 != null)
                {
                    valueChange10(value);
                }
                break;
            case 11:
                if (valueChange11 != null)
                {
                    valueChange11(value);
                }
                break;
            case 12:
                if (valueChange12 != null)
                {
                    valueChange12(value);
                }
                break;
            case 13:
                if (valueChange13 != null)
                {
                    valueChange13(value);
                }
                break;
            case 14:
                if (valueChange14 != null)
                {
                    valueChange14(value);
                }
                break;
            case 15:
                if (valueChange15 != null)
                {
                    valueChange15(value);
                }
                break;
            case 16:
                if (valueChange16 != null)
                {
                    valueChange16(value);
                }
                break;
            case 17:
                if (valueChange17 != null)
                {
                    valueChange17(value);
                }
                break;
            case 18:
                if (valueChange18 != null)
                {
                    valueChange18(value);
                }
                break;
            case 19:
                if (valueChange19 != null)
                {
                    valueChange19(value);
                }
                break;
            case 20:
                if (valueChange20 != null)
                {
                    valueChange20(value);
                }
                break;
            case 21:
                if (valueChange21 != null)
                {
                    valueChange21(value);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Each Over method saves state 1 for its index in the current level and scene, sets its flag
    /// and raises the matching event with true. Saving comes first, so listeners that read the
    /// database already see the new state.
    /// </summary>
    public void Over1() {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 1,1);
        isOver1 = true;
        changeValueEvent(1, isOver1);
    }
    public void Over2()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 2, 1);
        isOver2 = true;
        changeValueEvent(2, isOver2);
    }
    public void Over3()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 3, 1);
        isOver3 = true;
        changeValueEvent(3, isOver3);
    }
    public void Over4()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 4, 1);
        isOver4 = true;
        changeValueEvent(4, isOver4);
    }
    public void Over5()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 5, 1);
        isOver5 = true;
        changeValueEvent(5, isOver5);
    }
    public void Over6()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 6, 1);
        isOver6 = true;
        changeValueEvent(6, isOver6);
    }


    public void Over10()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 10, 1);
        isOver10 = true;
        changeValueEvent(10, isOver10);
    }
    public void Over11()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 11, 1);
        isOver11 = true;
        changeValueEvent(11, isOver11);
    }
    public void Over12()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 12, 1);
        isOver12 = true;
        changeValueEvent(12, isOver12);
    }
    public void Over13()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 13, 1);
        isOver13 = true;
        changeValueEvent(13, isOver13);
    }
    public void Over14()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 14, 1);
        isOver14 = true;
        changeValueEvent(14, isOver14);
    }
    public void Over15()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 15, 1);
        isOver15 = true;
        changeValueEvent(15, isOver15);
    }
    public void Over16()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 16, 1);
        isOver16 = true;
        changeValueEvent(16, isOver16);
    }
    public void Over17()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 17, 1);
        isOver17 = true;
        changeValueEvent(17, isOver17);
    }
    public void Over18()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 18, 1);
        isOver18 = true;
        changeValueEvent(18, isOver18);
    }
    public void Over19()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 19, 1);
        isOver19 = true;
        changeValueEvent(19, isOver19);
    }
    public void Over20()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 20, 1);
        isOver20 = true;
        changeValueEvent(20, isOver20);
    }
    public void Over21()
    {
        SQLManager.GetInstance().SaveOverGuiZi(GameManager.cur_level, Cur_scene, 21, 1);
        isOver21 = true;
        changeValueEvent(21, isOver21);
    }





    //-----------------------------------------
    public bool GetOver1()
    {
        return isOver1;
    }
    public bool GetOver2()
    {
        return isOver2;
    }
    public bool GetOver3()
    {
        return isOver3;
    }
    public bool GetOver4()
    {
        return isOver4;
    }
    public bool GetOver5()
    {
        return isOver5;
    }
    public bool GetOver6()
    {
        return isOver6;
    }

    public bool GetOver10()
    {
        return isOver10;
    }
    public bool GetOver11()
    {
        return isOver11;
    }
    public bool GetOver12()
    {
        return isOver12;
    }
    public bool GetOver13()
    {
        return isOver13;
    }
    public bool GetOver14()
    {
        return isOver14;
    }
    public bool GetOver15()
    {
        return isOver15;
    }
    public bool GetOver16()
    {
        return isOver16;
    }
    public bool GetOver17()
    {
        return isOver17;
    }
    public bool GetOver18()
    {
        return isOver18;
    }
    public bool GetOver19()
    {
        return isOver19;
    }
    public bool GetOver20()
    {
        return isOver20;
    }
    public bool GetOver21()
    {
        return isOver21;
    }
    public bool GetOverEvent1()
    {
        return eventOver1;
    }
    public bool GetOverEvent2()
    {
        return eventOver2;
    }
    public bool GetOverEvent3()
    {
        return eventOver3;
    }
    public bool GetOverEvent4()
    {
        return eventOver4;
    }
    public bool GetOverEvent5()
    {
        return eventOver5;
    }





    /// <summary>
    /// This stores the clicked button in NewClickBtn before dispatching. A transform that matches
    /// no button is recorded but triggers nothing.
    /// </summary>
    public void Click(Transform tr)
    {
        NewClickBtn = tr;
        // Buttons are matched by reference. Every branch except 7, 8, 9 and 21 calls showPanel
        // with its str field and false.
        if (tr == btn_1)
        {
            gameSceneManager.instance.showPanel(str1, false);
        }
        else if (tr == btn_2)
        {
            gameSceneManager.instance.showPanel(str2, false);
        }
        else if (tr == btn_3)
        {
            gameSceneManager.instance.showPanel(str3, false);
        }
        else if (tr == btn_4)
        {
            gameSceneManager.instance.showPanel(str4, false);

        }
        else if (tr == btn_5)
        {
            gameSceneManager.instance.showPanel(str5, false);

        }
        else if (tr == btn_6)
        {
            gameSceneManager.instance.showPanel(str6, false);

        }
        else if (tr == btn_7)
        {
            // btn_7 and btn_8 are the only buttons that pass true as showPanel's second argument.
            gameSceneManager.instance.showPanel(str7, true);
        }
        else if (tr == btn_8)
        {
            gameSceneManager.instance.showPanel(str8, true);
        }
        else if (tr == btn_9)
        {
            // If str9 is empty, btn_9 calls lastPanel(true, false), the same call _close makes
            // after its animation, without playing any animation.
            if (str9 == string.Empty)
            {
                //返回上个场景
                gameSceneManager.instance.lastPanel(true, false);
            }
            else
            {
                gameSceneManager.instance.showPanel(str9, false);
            }
        }
        else if (tr == btn_10)
        {
            gameSceneManager.instance.showPanel(str10, false);

        }
        else if (tr == btn_11)
        {
            gameSceneManager.instance.showPanel(str11, false);

        }
        else if (tr == btn_12)
        {
            gameSceneManager.instance.showPanel(str12, false);

        }
        else if (tr == btn_13)
        {
            gameSceneManager.instance.showPanel(str13, false);

        }
        else if (tr == btn_14)
        {
            gameSceneManager.instance.showPanel(str14, false);

        }
        else if (tr == btn_15)
        {
            gameSceneManager.instance.showPanel(str15, false);

        }
        else if (tr == btn_16)
        {
            gameSceneManager.instance.showPanel(str16, false);

        }
        else if (tr == btn_17)
        {
            gameSceneManager.instance.showPanel(str17, false);

        }
        else if (tr == btn_18)
        {
            gameSceneManager.instance.showPanel(str18, false);

        }
        else if (tr == btn_19)
        {
            gameSceneManager.instance.showPanel(str19, false);

        }
        else if (tr == btn_20)
        {
            gameSceneManager.instance.showPanel(str20, false);

        }
        else if (tr == btn_21)
        {
            // btn_21 opens no panel. It passes nextLevel to GameManager.passLevel_sly3.
            GameManager.passLevel_sly3(nextLevel);
        }

    }
}
