/*
 * Records world 3, fades the background in, and after a timer fades in a hidden go button whose
 * click loads level 1.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class pass2Panel : MonoBehaviour {
	Transform goToBtn;

	Transform bgImage;
	// Use this for initialization
	void Start () {
		GameManager.GetInstance ().SetCurWorld (3);
		bgImage = this.transform.Find ("bg");
		bgImage.GetComponent<Image> ().DOFade (0,0);
		// OnKill also fires when the fade completes and DOTween kills the finished tween, so
		// "showShi" appears once the background is opaque.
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
