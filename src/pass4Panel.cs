/*
 * Marks the game as finished by storing ISOVERGAME = 1 in PlayerPrefs, fades the background in and
 * shows "showShi" when the fade ends, then after a timer turns on the mask, whose click leaves for
 * the "loading" scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class pass4Panel : MonoBehaviour {
	Transform goToBtn;

	Transform bgImage;

	Transform mask;
	// Use this for initialization
	void Start () {
		// Written in Start, so the flag is stored as soon as this panel starts, before any click.
		PlayerPrefs.SetInt ("ISOVERGAME", 1);

		bgImage = this.transform.Find ("bg");
		mask = this.transform.Find ("mask");
		bgImage.GetComponent<Image> ().DOFade (0,0);
		bgImage.GetComponent<Image> ().DOFade (1, 4).OnKill (() => {
			this.transform.Find("showShi").gameObject.SetActive(true);
		});
		timerManager.GetInstance().addTimer(7, showBtn);

		goToBtn = this.transform.Find ("goBtn");
		goToBtn.gameObject.SetActive (false);
		NewEventInterface.AddOnEvent(goToBtn, new NewEventInterface.callBC(Click), "onClick");
		NewEventInterface.AddOnEvent(mask, new NewEventInterface.callBC(Click), "onClick");
	}
	
	void showBtn (int id, object obj) {
		mask.gameObject.SetActive (true);
	}

	void Click(Transform tr){
		if(tr == mask){
					// The banner is hidden only when an ad object exists.
					if(ad_script.instance != null){
						ad_script.GetInstance ().hiedBanner ();
					}
					GameManager.cur_level = 122;
					Application.LoadLevelAsync("loading");
		}
	}
}
