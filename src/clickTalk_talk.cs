/*
 * Subscribes to the sibling putItem_op click event and opens talk talkID under
 * Canvas_scene/PanelRoot, passing null as the second argument.
 */
using UnityEngine;

public class clickTalk_talk : MonoBehaviour {
    public int talkID;

    void Start()
    {
        transform.GetComponent<putItem_op>().clickEvent += new putItem_op.EventHandler(opFuc);
    }

    void opFuc()
    {
        GameManager.GetInstance().showTalk(talkID,null,"Canvas_scene/PanelRoot");
    }
}
