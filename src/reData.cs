/*
 * Asks to confirm a data reset. Every button plays the click sound and closes the panel, and yes
 * first clears five saved progress keys and all SQLManager data.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class reData : MonoBehaviour {
	Transform close_btn;
	Transform root;
	Transform cancel_btn;
	Transform YES_btn;
	Text te1;
	Text te2;

	// Use this for initialization
	void  Start () {
		// Setup runs in Start, so the panel is found and labelled on its first frame rather than
		// at creation.
		close_btn = transform.Find ("root/close");
		cancel_btn = transform.Find ("root/quxiao");
		YES_btn = transform.Find ("root/yes");
		root=transform.Find ("root");
		te1 = root.Find ("Text").GetComponent<Text> ();
		te2 = root.Find ("Text1").GetComponent<Text> ();
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		NewEventInterface.AddOnEvent (cancel_btn, Click , "onClick");
		NewEventInterface.AddOnEvent (close_btn, Click , "onClick");
		NewEventInterface.AddOnEvent (YES_btn, Click , "onClick");
		te1.text = otherInfo.getInfo (36);
		te2.text = otherInfo.getInfo (9);
		YES_btn.Find ("Text").GetComponent<Text> ().text = otherInfo.getInfo (10);
		cancel_btn.Find ("Text").GetComponent<Text> ().text = otherInfo.getInfo (11);
	}

	void Click(Transform tr){
		if (tr == YES_btn) {
			clearUnityData ();
			SQLManager.GetInstance ().DeleAll ();
		}
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(()=>{Destroy(gameObject);});
	}

	/// <summary>
	/// Deletes the same five keys as restartPanel's clearUnityData; other preferences are kept.
	/// </summary>
	void clearUnityData(){
		PlayerPrefs.DeleteKey ("curWorld");
		PlayerPrefs.DeleteKey ("curLevel");
		PlayerPrefs.DeleteKey ("curPassLevel");
		PlayerPrefs.DeleteKey ("curJQ");
		PlayerPrefs.DeleteKey ("ISOVERGAME");
	}
}
