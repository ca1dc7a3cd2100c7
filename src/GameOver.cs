using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		// Loads the ending panel under the UI root. This needs a "Canvas_ui/Root" object to exist
		// in the scene.
		PanelManager.GetInstance ().LoadOther ("Prefabs/public/pass4",GameObject.Find("Canvas_ui/Root").transform);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
