/*
 * Shows a title-and-message box that closes on its ok button and raises uiManager.isShowUI while
 * it exists.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class messageShow : MonoBehaviour {
	Transform close_btn1;
	Transform root;
	Text Tatilmessage;
	Text messageText;
	public Text tipText;

	void Awake () {
		// Set here and cleared in OnDestroy, each only when uiManager.instance exists.
		if (uiManager.instance != null) {
			uiManager.isShowUI = true;
		}
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/ok");
		Tatilmessage = transform.Find ("root/message1").GetComponent <Text>();
		messageText = transform.Find ("root/message").GetComponent<Text>();
		EventInterface.AddOnEvent (close_btn1.gameObject, this.gameObject, "onClick", "onClick");
	}

	/// <summary>
	/// Callers set the texts after instantiating; the Text fields are found in Awake, which runs
	/// during instantiation of an active prefab.
	/// </summary>
	public void showMessage(string tatil,string message){
		Tatilmessage.text = tatil;
		messageText.text = message;
	}

	public void onClick(GameObject go){
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		root.DOScale (new Vector3 (0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(()=>{Destroy(gameObject);});
	}

	void OnDestroy(){
		if (uiManager.instance != null) {
			uiManager.isShowUI = false;
		}
	}
}
