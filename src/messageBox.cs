using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Message box with a shop button; both buttons close the panel, and the shop button first starts
/// the level unlock purchase.
/// </summary>
public class messageBox : MonoBehaviour {
	Transform shop_btn;
	Transform close_btn1;
	Transform root;
	Text message;
	public Text tipText;

	void Awake () {
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		shop_btn = transform.Find ("root/gotoShop");
		close_btn1 = transform.Find ("root/close");
		message = transform.Find ("root/message").GetComponent<Text>();
		EventInterface.AddOnEvent (shop_btn.gameObject, this.gameObject, "onClick", "onClick");
		EventInterface.AddOnEvent (close_btn1.gameObject, this.gameObject, "onClick", "onClick");
		// shopinfo is always empty here, so the tip is just info entry 29.
		string shopinfo = string.Empty;
		message.text = otherInfo.getInfo (27);
		// tipText is a public field and must be assigned in the inspector, or this line throws.
		tipText.text = otherInfo.getInfo (29)+shopinfo;
	}

	public void onClick(GameObject go){
		Transform parent = go.transform;
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (parent == shop_btn) {			
			GameManager.GetInstance ().BuyProduct ("siji_unlock");
		} 
		root.DOScale (0, 0.3f).SetEase(Ease.InBack).OnKill(()=>{Destroy (gameObject);});
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
