/*
 * Toggles root open or closed with a pair of buttons, only one of which is shown at a time, and
 * saves the choice under saveRootInfo for the baseGuizi level and scene. Start restores that saved
 * state, which defaults to open, and sets each baseGuizi child of root active from its own saved
 * key before it calls onOpen. A toggle can also record the The_GuiZiName state and show or hide
 * the matching object under CallObj's openGuiziRoot, and it can play a sound.
 */
using UnityEngine;

public class canOpen_closeGuiziRoot : baseGuizi
{
    private Transform close_btn;
    private Transform open_btn;
    private Transform root;
    public string The_GuiZiName;
    public string saveRootInfo;
    public bool openOrCloseVoice;
    public string VoiceName;

    void Start()
    {
        close_btn = transform.Find("close_btn");
        open_btn = transform.Find("open_btn");
        root = transform.Find("root");
        NewEventInterface.AddOnEvent(close_btn, Click, "onClick");
        NewEventInterface.AddOnEvent(open_btn, Click, "onClick");

        bool isOpen = SQLManager.GetInstance().GetOPState(saveRootInfo, LevelInGame, sceneInGame, true);
        if (isOpen)
        {
            root.gameObject.SetActive(true);
            open_btn.gameObject.SetActive(false);
            close_btn.gameObject.SetActive(true);
        }
        else
        {
            root.gameObject.SetActive(false);
            open_btn.gameObject.SetActive(true);
            close_btn.gameObject.SetActive(false);
        }
        initChildRoot();
        onOpen();
    }
    void initChildRoot()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            baseGuizi bi = root.GetChild(i).GetComponent<baseGuizi>();
            // Children without baseGuizi, or with an empty key, keep whatever active state they
            // already had.
            if (bi != null && bi.saveOpenInfoKey != string.Empty)
            {
                bool isOpen = SQLManager.GetInstance().GetOPState(bi.saveOpenInfoKey, LevelInGame, sceneInGame, bi.DefaultValue);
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
    void Click(Transform tr)
    {
        if (tr == close_btn)
        {
            //改存档
            if (saveRootInfo != string.Empty)
            {
                SQLManager.GetInstance().ChangeOPState(saveRootInfo, LevelInGame, sceneInGame, false);
            }
            root.gameObject.SetActive(false);
            open_btn.gameObject.SetActive(true);
            close_btn.gameObject.SetActive(false);
            // With an empty name, only this panel's buttons and root change; the SQL record and
            // the object under openGuiziRoot are left as they were.
            if (The_GuiZiName != string.Empty)
            {
                SQLManager.GetInstance().ChangeGuiZiState(The_GuiZiName, LevelInGame, sceneInGame, false);
                // The path is built from the name, so The_GuiZiName "a" looks up openGuiziRoot/a,
                // and a missing object is skipped.
                Transform tr1 = CallObj.transform.Find("openGuiziRoot/" + The_GuiZiName);
                if (tr1 != null)
                {
                    tr1.gameObject.SetActive(false);
                }
            }
        }
        else if (tr == open_btn)
        {
            if (saveRootInfo != string.Empty)
            {
                SQLManager.GetInstance().ChangeOPState(saveRootInfo, LevelInGame, sceneInGame, true);
            }
            root.gameObject.SetActive(true);
            open_btn.gameObject.SetActive(false);
            close_btn.gameObject.SetActive(true);
            if (The_GuiZiName != string.Empty)
            {
                SQLManager.GetInstance().ChangeGuiZiState(The_GuiZiName, LevelInGame, sceneInGame, true);
                Transform tr1 = CallObj.transform.Find("openGuiziRoot/" + The_GuiZiName);
                if (tr1 != null)
                {
                    tr1.gameObject.SetActive(true);
                }
            }
        }

        if (openOrCloseVoice)
        {
            // An empty VoiceName falls back to music/guizi; otherwise the name is appended to
            // music/.
            if (VoiceName == string.Empty)
            {
                audioManager.GetInstance().PlaySoundEffect("music/guizi");
            }
            else
            {
                audioManager.GetInstance().PlaySoundEffect("music/" + VoiceName);
            }
        }
    }
}
