/*
 * Shows paged text whose title is otherInfo entry 11 and whose page n shows entry n + 5, stepped
 * by the last and next buttons. Awake shows page 1 with last hidden, and each click reruns the
 * visibility and text update after changing nowPage.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JSPanel : MonoBehaviour {
	Transform Last_btn;
	Transform Next_btn;
	Transform close_btn1;
	Transform root;
	Text TitleText;
	Text contentText;
	string appl;
	/// <summary>
	/// Pages run from 1 to pageCount; hiding the arrow at each end keeps nowPage inside that range.
	/// </summary>
	private int pageCount=5;
	private int nowPage=1;

	void Awake () {

		Last_btn = transform.Find ("root/last");
		Next_btn = transform.Find ("root/next");
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/close");
		TitleText=transform.Find ("root/biaoti").GetComponent<Text>();
		contentText=transform.Find ("root/neirong").GetComponent<Text>();

		EventInterface.AddOnEvent (Last_btn.gameObject, this.gameObject, "onClick", "onClick");
		EventInterface.AddOnEvent (Next_btn.gameObject, this.gameObject, "onClick", "onClick");
		EventInterface.AddOnEvent (close_btn1.gameObject, this.gameObject, "onClick", "onClick");


		TitleText.text = otherInfo.getInfo (11);
		contentText.text = otherInfo.getInfo (nowPage+5);
		Last_btn.gameObject.SetActive (false);
	}

	public void onClick(GameObject go){
		Transform goTrans = go.transform;
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (goTrans == Last_btn) {
			nowPage--;
		} else if(goTrans==Next_btn){
			nowPage++;
		}else if(goTrans==close_btn1){			
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
		}
		// Example: from page 4, next gives 5, which hides next and shows last, and the text
		// becomes entry 10.
		if (nowPage == 1) {
			Last_btn.gameObject.SetActive (false);
			Next_btn.gameObject.SetActive (true);
		}else if(nowPage==pageCount){
			Next_btn.gameObject.SetActive (false);
			Last_btn.gameObject.SetActive (true);
		}else{
			Next_btn.gameObject.SetActive (true);
			Last_btn.gameObject.SetActive (true);
		}
		contentText.text = otherInfo.getInfo (nowPage+5);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
