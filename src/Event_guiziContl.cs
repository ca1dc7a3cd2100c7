/*
 * Runs a pop-up panel whose root scales in when it is enabled and scales out when its return
 * button is clicked, after which gameSceneManager.lastPanel restores the previous panel. Start
 * wires the return button and, if openOverMethod is set, sends that message to the panel found by
 * CallObjName. It then shows or hides each baseGuizi child of root from its saved open state. The
 * return button stays hidden until the scale-in tween is killed, so it can't be pressed
 * mid-animation.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class Event_guiziContl : MonoBehaviour
{
    /// <summary>
    /// 鬼子窗口控制器 （有事件要处理的）
    /// </summary>
    public string CallObjName;
    public string openOverMethod;
    private GameObject CallObj;

    private Transform returnBtn;
    private Transform root;
    private float startTime;
    private bool isInit;
    public int levelInGame;


    void Start()
    {
        returnBtn = transform.Find("return");
        returnBtn.gameObject.SetActive(false);
        root = transform.Find("root");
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
        initChildRoot();
    }
    void OnEnable()
    {
        // Unity calls OnEnable before Start on first activation, so root and returnBtn are looked
        // up here. Only on that first enable is the image set to 0.7 alpha and root collapsed to
        // zero scale before it grows.
        if (isInit == false)
        {
            transform.GetComponent<Image>().DOFade(0.7f, 0f);
            if (root == null)
            {
                root = transform.Find("root");
                returnBtn = transform.Find("return");
            }
            root.localScale = Vector3.zero;
        }
        root.DOScale(new Vector3(1f, 1f, 1f), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(delegate
                                                                                                                                                      {
                                                                                                                                                          returnBtn.gameObject.SetActive(true);
                                                                                                                                                      });
    }

    void initChildRoot()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            baseGuizi bi = root.GetChild(i).GetComponent<baseGuizi>();
            if (bi != null && bi.saveOpenInfoKey != string.Empty)
            {
                // Zero means no level was set in the Inspector, so the current level is used
                // instead; the scene argument passed below is fixed at 0.
                if (levelInGame == 0)
                {
                    levelInGame = GameManager.cur_level;
                }
                bool isOpen = SQLManager.GetInstance().GetOPState(bi.saveOpenInfoKey, levelInGame, 0, bi.DefaultValue);
                if (isOpen)
                {
                    root.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    root.GetChild(i).gameObject.SetActive(false);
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
            // The return button is hidden first so it can't be clicked again while root shrinks
            // over 0.2 s; over runs when the tween is killed.
            root.DOScale(new Vector3(0f, 0f, 0f), 0.2f).SetEase(Ease.InBack).OnKill(over);
        }
    }

    void over()
    {

        gameSceneManager.instance.lastPanel(false, false);
    }
}
