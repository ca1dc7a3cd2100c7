/*
 * Shows a panel with three purchase buttons and a close button. It scales its root in when created
 * and scales it out before destroying itself. Awake caches the children, fills the texts from
 * otherInfo and picks which of sections "1" and "2" is visible from the isDas preference; reShow
 * repeats that choice later through the static instance. Each button reaches onClick, which plays
 * the click sound and then either starts closing or passes a product id to GameManager.BuyProduct.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DSPanel : MonoBehaviour
{
	Transform close_btn1;
	Transform root;
	Transform ds1;
	Transform ds2;
	Transform ds3;
	private string appl;
	/// <summary>
	/// Set once closing starts, so later clicks are ignored while the shrink tween runs; purchase
	/// clicks leave it false and can repeat.
	/// </summary>
	private bool isClick=false;

	/// <summary>
	/// Set in Awake to the most recently created panel, which is what reShow is reached through.
	/// </summary>
	public static DSPanel instance;

	Text biaoti;
	Text jieshao1;
	Text jieshao2;
	Text price1;
	Text price2;
	Text price3;

	void Awake () {
		instance = this;
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/close");
		biaoti=root.Find ("biaoti").GetComponent<Text>();
		jieshao1=root.Find ("1/js").GetComponent<Text>();
		jieshao2=root.Find ("2/js").GetComponent<Text>();

		ds1 = root.Find ("allBtn/ds1_btn");
		ds2 = root.Find ("allBtn/ds2_btn");
		ds3 = root.Find ("allBtn/ds3_btn");

		price1 = root.Find ("allBtn/ds1_btn/Text").GetComponent<Text>();
		price2 = root.Find ("allBtn/ds2_btn/Text").GetComponent<Text>();
		price3 = root.Find ("allBtn/ds3_btn/Text").GetComponent<Text>();

		biaoti.text = otherInfo.getInfo (24);
		jieshao1.text = otherInfo.getInfo (23);
		jieshao2.text = otherInfo.getInfo (25);
		if (PlayerPrefs.GetInt ("isDas", 0) == 1) {
			root.Find ("1").gameObject.SetActive (false);
			root.Find ("2").gameObject.SetActive (true);
		}
		EventInterface.AddOnEvent (close_btn1.gameObject, this.gameObject, "onClick", "onClick");
		EventInterface.AddOnEvent (ds1.gameObject, this.gameObject, "onClick", "onClick");
		EventInterface.AddOnEvent (ds2.gameObject, this.gameObject, "onClick", "onClick");
		EventInterface.AddOnEvent (ds3.gameObject, this.gameObject, "onClick", "onClick");
	}

	public void reShow(){
		if (PlayerPrefs.GetInt ("isDas", 0) == 1) {
			root.Find ("1").gameObject.SetActive (false);
			root.Find ("2").gameObject.SetActive (true);
		}
	}

	public void onClick(GameObject go){
		if (isClick)
			return;
		Transform RT = go.transform;
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (RT == close_btn1) {
			isClick = true;
			root.DOScale (new Vector3 (0, 0, 0), 0.4f).SetEase (Ease.InBack).OnKill (() => { Destroy (gameObject); });
		} else if (RT == ds1)
			GameManager.GetInstance ().BuyProduct ("siji_ds1");
		else if (RT == ds2)
			GameManager.GetInstance ().BuyProduct ("siji_ds2");
		else if (RT == ds3)
			GameManager.GetInstance ().BuyProduct ("siji_ds3");
	}

	void Update () {
	
	}
}
