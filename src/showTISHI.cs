using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class showTISHI : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Shows tip 13 once, when this object starts.
		GameManager.GetInstance ().showTip (13);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
