/*
 * Shows a two-button prompt: ok passes GameManager.updata_apkURL to Utils.isC4NOP and keeps the
 * panel open, while no quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Unity.Lang;

public class gotoChina : MonoBehaviour {
	Transform close_btn1;
	Transform updata_btn;
	Transform root;
	Text Tatilmessage;
	Text messageText;
	public Text tipText;

	void Awake () {
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		// The no button is held as close_btn1 and the ok button as updata_btn.
		close_btn1 = transform.Find ("root/no");
		updata_btn = transform.Find ("root/ok");
		Tatilmessage = transform.Find ("root/message1").GetComponent <Text>();
		messageText = transform.Find ("root/message").GetComponent<Text>();
		NewEventInterface.AddOnEvent (close_btn1,  onClick , "onClick");
		NewEventInterface.AddOnEvent (updata_btn,  onClick , "onClick");
	}

	public void onClick(Transform tr){
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (tr == updata_btn) {
            Utils.isC4NOP(GameManager.updata_apkURL);
		} else if (tr == close_btn1) {
			Application.Quit();
		}
	}
	
	void Update () {
	
	}
}
