/*
 * Drives a panel whose baseGuizi children under root, or under the panel itself when there is no
 * root child, are shown or hidden from saved state for levelInGame and the current scene. Awake
 * wires the return button, optionally sends openOverMethod to the CallObjName panel, and restores
 * the children. When inScene is false, each enable pops root in and fades in the backdrop, and the
 * return button scales it out and goes back to the previous panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;




public class guiziContl : MonoBehaviour
{
    /// <summary>
    /// 鬼子窗口控制器
    /// </summary>
    public string CallObjName;
    public string openOverMethod;
    private GameObject CallObj;

    private Transform returnBtn;
    private Transform root;
    private float startTime;
    private bool isInit;
    public int levelInGame;
    public bool OnEnableReInit;
    public bool inScene;

    void Awake()
    {
        init();
        initChildRoot();
    }

    void init()
    {
        returnBtn = transform.Find("return");
        root = transform.Find("root");
        if (root == null)
        {
            root = this.transform;
        }
        NewEventInterface.AddOnEvent(returnBtn, Click, "onClick");
        if (openOverMethod != string.Empty)
        {
            CallObj = PanelManager.GetInstance().GetPanel(CallObjName);
            if (CallObj == null)
            {
                print("没有找到需要调用的物体");
            }
            else
            {
                CallObj.SendMessage(openOverMethod);
            }

        }
        isInit = true;

        // Zero means no level was set in the Inspector, so the current level is used.
        if (levelInGame == 0)
        {
            levelInGame = GameManager.cur_level;
        }
    }
    void OnEnable()
    {
        // Awake has already run init, so this guard only matters if init never ran; either way,
        // the backdrop is made transparent at once below.
        if (isInit == false)
        {

            init();
        }
        transform.GetComponent<Image>().DOFade(0f, 0f);

        if (root == null)
        {
            root = transform.Find("root");
            returnBtn = transform.Find("return");
        }

        // With inScene set, the panel appears as it is, with no tweens, and the return button
        // keeps its current state.
        if (inScene)
        {
            if (OnEnableReInit)
                initChildRoot();
            return;
        }
        root.localScale = Vector3.zero;
        transform.GetComponent<Image>().DOFade(0f, 0f);
        // Root is moved to the world origin and grown from zero; the return button appears only
        // when the scale tween is killed.
        root.DOMove(Vector3.zero, GameManager.sceneAnimTime).SetEase(Ease.OutBack);
        root.DOScale(new Vector3(1f, 1f, 1f), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(delegate
                                                                                                                                                      {
                                                                                                                                                          returnBtn.gameObject.SetActive(true); });
        transform.GetComponent<Image>().DOFade(0.7f, 1f);

        if (OnEnableReInit)
            initChildRoot();
    }
    void initChildRoot()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            baseGuizi bi = root.GetChild(i).GetComponent<baseGuizi>();
            if (bi != null && bi.saveOpenInfoKey != string.Empty)
            {
                bool isOpen = SQLManager.GetInstance().GetOPState(bi.saveOpenInfoKey, levelInGame, GameManager.cur_scene, bi.DefaultValue);
                if (isOpen)
                {
                    root.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    root.GetChild(i).gameObject.SetActive(false);
                    // Closed children flagged isCanClose are also collapsed to zero scale, not
                    // only deactivated.
                    if (bi.isCanClose)
                    {
                        root.GetChild(i).localScale = new Vector3(0f, 0f, 0f);
                    }
                }
            }
        }
    }
    public void Click(Transform tr)
    {
        if (tr == returnBtn)
        {
            returnBtn.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            // The shrink and the backdrop fade share sceneAnimTime, and over then restores the
            // previous panel.
            root.DOScale(new Vector3(0f, 0f, 0f), GameManager.sceneAnimTime).SetEase(Ease.InBack).OnKill(over);
            transform.GetComponent<Image>().DOFade(0f, GameManager.sceneAnimTime);
        }
    }

    void over()
    {

        gameSceneManager.instance.lastPanel(false, false);
    }

}
