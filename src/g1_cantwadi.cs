using UnityEngine;

/// <summary>
/// Shows talk 1 when the child putItem_op raises cantOPEvent.
/// </summary>
public class g1_cantwadi : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.Find("放置物品").GetComponent<putItem_op>().cantOPEvent += new putItem_op.EventHandler(opFun);
	}

    void opFun()
    {
        GameManager.GetInstance().showTalk(1,null,"Canvas_scene/PanelRoot");
    }
}
