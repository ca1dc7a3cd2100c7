/*
 * Records world 2, fades the background in, and after a timer reveals a go button that loads level
 * 1; the button stays hidden and unclickable until the timer fires.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class pass1Panel : MonoBehaviour {
	Transform goToBtn;

	Transform bgImage;
	// Use this for initialization
	void Start () {
		GameManager.GetInstance ().SetCurWorld (2);
		bgImage = this.transform.Find ("bg");
		// A zero-length fade sets alpha to 0 first, so the 4-second tween starts from fully
		// transparent.
		bgImage.GetComponent<Image> ().DOFade (0,0);
		bgImage.GetComponent<Image> ().DOFade (1, 4).OnKill (() => {
			this.transform.Find("showShi").gameObject.SetActive(true);
		});
		timerManager.GetInstance().addTimer(6, showBtn);

		goToBtn = this.transform.Find ("goBtn");
		goToBtn.gameObject.SetActive (false);
		NewEventInterface.AddOnEvent(goToBtn, new NewEventInterface.callBC(Click), "onClick");
	}
	
	void showBtn (int id, object obj) {
		goToBtn.GetComponent<Image> ().DOFade (0,0);
		goToBtn.GetComponent<Image> ().DOFade (1, 2);
		goToBtn.gameObject.SetActive (true);
	}

	void Click(Transform tr){
		if(tr == goToBtn){
			GameManager.GetInstance ().loadLevel (1);
		}
	}
}
