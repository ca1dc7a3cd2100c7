/*
 * Subscribes to the sibling putItem_op click event and shows the tip whose id is talkID.
 */
using UnityEngine;

public class clickTalk_1 : MonoBehaviour {
    public int talkID;

    void Start()
    {
        transform.GetComponent<putItem_op>().clickEvent += new putItem_op.EventHandler(opFuc);
    }

    void opFuc()
    {
        GameManager.GetInstance().showTip(talkID);
    }
}
