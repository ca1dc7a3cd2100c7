/*
 * Main menu controller. Awake records itself as the static instance, wires ten named child buttons
 * to one Click handler and shows the gold. Click plays the button sound and, by the clicked
 * object's name, loads a panel prefab from Prefabs/public under Canvas_ui/Root. "more" first calls
 * MoreGameManager.DownLoadConfig and opens moreGamePanel only when its callback gets true. show
 * and upDataGold are called from other code to bring the hidden menu back and refresh the count.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu: the gold and the buttons that open the menu's panels under Canvas_ui/Root.
/// </summary>
public class homePanel : MonoBehaviour
{
    public static homePanel instance;

    private Text goldText;

    void Awake()
    {
        instance = this;
        goldText = transform.Find("gold").GetComponent<Text>();
        string[] btns = { "start", "voice", "restart", "reset", "intro", "follow", "donate", "rate", "more", "shop" };
        for (int i = 0; i < btns.Length; i++)
        {
            // Each name must match a child of this panel, because Click tells the buttons apart by
            // tr.name.
            NewEventInterface.AddOnEvent(transform.Find(btns[i]), Click);
        }
        upDataGold();
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        switch (tr.name)
        {
            case "start":
                showPanel("seleLevelPanel");
                break;
            case "voice":
                showPanel("voicePanel");
                break;
            case "restart":
                // The menu hides until restartPanel calls show.
                showPanel("restartPanel");
                gameObject.SetActive(false);
                break;
            case "reset":
                showPanel("reData");
                break;
            case "intro":
                showPanel("JSPanel");
                break;
            case "follow":
                showPanel("GZPanel");
                break;
            case "donate":
                showPanel("DSPanel");
                break;
            case "rate":
                showPanel("PJPanel");
                break;
            case "more":
                MoreGameManager.GetInstance().DownLoadConfig(moreGameOver);
                break;
            case "shop":
                showPanel("shopPanel");
                break;
        }
    }

    /// <summary>
    /// A false result leaves the menu as it was, with no panel opened.
    /// </summary>
    void moreGameOver(bool value)
    {
        if (value)
        {
            showPanel("moreGamePanel");
        }
    }

    void showPanel(string panelName)
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/" + panelName, GameObject.Find("Canvas_ui/Root").transform);
    }

    public void show()
    {
        gameObject.SetActive(true);
    }

    public void upDataGold()
    {
        // 25 gold shows as "X25".
        goldText.text = "X" + GameManager.GetInstance().getGoldCount();
    }
}
