/*
 * Ties a scene object's active state to a saved value. Awake registers the object with SQLManager
 * under a key built from _opType and SQL_save_name, makes getItem objects clickable, then reads
 * the saved value with GetOP and applies it through changeState. valueChange lets other code apply
 * a value later, but only when canChangeOBJStateBYvalue is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Mono.Data.SqliteClient;

public class baseOP : MonoBehaviour {

    //存档名字
    public string SQL_save_name;
    //操作类型
    public OPType _opType;

    //是否可以通过外部传参来转变自己的状态；
    public bool canChangeOBJStateBYvalue;

    //用于针对操作类型为heidOrShowOp的隐藏或显示操作
    public GameObject heidOrShowOpOBJ;

    public int sceneInGame;
    public int LevelInGame;



	// Use this for initialization
	void Awake () {
        // Overwrites any inspector value, so the load below always uses level 1.
        LevelInGame = 1;            //目前没有关卡的设计，所以就先弄1；
        // The prefix comes from _opType, and heidOrShowOp shares "_GuiZiState_" with any other
        // type; for example, putItem with SQL_save_name "box" registers "_PutItemState_box".
        switch (_opType)
        {
            case OPType.getItem:
                SQLManager.GetInstance().registerGlobalOBJ("_GetItemState_" + SQL_save_name, gameObject);
                NewEventInterface.AddOnEvent(transform, getItemClick);
                break;
            case OPType.putItem:
                SQLManager.GetInstance().registerGlobalOBJ("_PutItemState_" + SQL_save_name, gameObject);
                break;
            default:
                SQLManager.GetInstance().registerGlobalOBJ("_GuiZiState_" + SQL_save_name, gameObject);
                break;
        }
        // Zero means no scene was set: the object stays registered, but no saved value is applied,
        // so it keeps its editor state.
        if (sceneInGame == 0)
        {
            print("请指定游戏场景");
            return;
        }
        // Load uses the mapping of _opType, as changeState does: "0" shows and "1" hides, inverse
        // for putItem, and any other value leaves the state unchanged.
        changeState(SQLManager.GetInstance().GetOP(_opType, SQL_save_name, LevelInGame, sceneInGame));
    }

    void getItemClick(Transform tr)
    {
        gameSceneManager.instance.getItem(transform, SQL_save_name);
    }

    //用于接受其他物体操作或者点击该物体进行运算影响自己状态
    public virtual void valueChange(string value)
    {
        if(!canChangeOBJStateBYvalue)
        {
            return;
        }
        changeState(value);
    }

    /// <summary>
    /// Types other than getItem, putItem and heidOrShowOp ignore the value.
    /// </summary>
    void changeState(string value)
    {
        switch (_opType)
        {
            case OPType.getItem:
                changeGetItem(value);
                break;
            case OPType.putItem:
                changePutItem(value);
                break;
            case OPType.heidOrShowOp:
                changeHeidOrShowOp(value);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The object and the optional heidOrShowOpOBJ both take the same state; values other than "0"
    /// and "1" change nothing.
    /// </summary>
    void changeHeidOrShowOp(string value)
    {
        if(value == "0")
        {
            gameObject.SetActive(true);
            if(heidOrShowOpOBJ != null)
                heidOrShowOpOBJ.SetActive(true);
        }else if(value == "1")
        {
            gameObject.SetActive(false);
            if (heidOrShowOpOBJ != null)
                heidOrShowOpOBJ.SetActive(false);
        }
    }

    void changeGetItem(string value)
    {
        if (value == "0")
        {
            gameObject.SetActive(true);
            if (heidOrShowOpOBJ != null)
                heidOrShowOpOBJ.SetActive(true);
        }
        else if (value == "1")
        {
            gameObject.SetActive(false);
            if (heidOrShowOpOBJ != null)
                heidOrShowOpOBJ.SetActive(false);
        }
    }

    /// <summary>
    /// Inverted mapping: "0" hides and "1" shows, so the same saved value shows a put item exactly
    /// when a get item would be hidden.
    /// </summary>
    void changePutItem(string value)
    {
        if (value == "0")
        {
            gameObject.SetActive(false);
            if (heidOrShowOpOBJ != null)
                heidOrShowOpOBJ.SetActive(false);
        }
        else if (value == "1")
        {
            gameObject.SetActive(true);
            if (heidOrShowOpOBJ != null)
                heidOrShowOpOBJ.SetActive(true);
        }
    }
}
