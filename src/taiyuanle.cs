/*
 * Subscribes to the clickEvent of the putItem_op on the same object and shows tip 14 on each
 * click.
 */
using UnityEngine;

public class taiyuanle : MonoBehaviour {

	// Use this for initialization
	void Start () {

		transform.GetComponent<putItem_op> ().clickEvent += new putItem_op.EventHandler (opFuc);
	}

	void opFuc()
	{
		GameManager.GetInstance ().showTip (14);
	}

}
