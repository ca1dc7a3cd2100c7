using UnityEngine;

/// <summary>
/// Base of every puzzle and cabinet: where it saves, what opened it, and what opening does.
/// </summary>
public class baseGuizi : MonoBehaviour
{
    public string saveOpenInfoKey;
    public bool DefaultValue;
    public bool isCanClose;
    public int LevelInGame;
    public int sceneInGame;
    public GameObject CallObj;

    protected void Awake()
    {
        // 0 and an empty CallObj mean: the current level, scene and the panel that opened this one.
        // An Event_guiziContl reads its children at scene 0, so they keep it.
        if (LevelInGame == 0)
        {
            LevelInGame = GameManager.cur_level;
        }
        if (sceneInGame == 0 && GetComponentInParent<Event_guiziContl>() == null)
        {
            sceneInGame = GameManager.cur_scene;
        }
        if (CallObj == null)
        {
            CallObj = PanelManager.GetInstance().GetCallPanel(transform);
            // A scene panel keeps its openGuiziRoot under mask11/root/bg.
            Transform bg = CallObj != null ? CallObj.transform.Find("mask11/root/bg") : null;
            if (bg != null)
            {
                CallObj = bg.gameObject;
            }
        }
    }

    //有对话框时不能操作
    public bool GetCanOp()
    {
        return !uiManager.isShowUI;
    }

    public void onOpen()
    {
        if (saveOpenInfoKey != string.Empty)
        {
            SQLManager.GetInstance().ChangeOPState(saveOpenInfoKey, LevelInGame, sceneInGame, true);
        }
        Transform openRoot = transform.Find("openRoot");
        if (openRoot != null)
        {
            openRoot.gameObject.SetActive(true);
        }
        audioManager.GetInstance().PlaySoundEffect("music/guizi");
    }
}
