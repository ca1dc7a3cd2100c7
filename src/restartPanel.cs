/*
 * Asks to confirm a restart. Cancel and close shrink and destroy the panel and show the home panel
 * again; yes deletes all SQLManager data, clears five saved progress keys and loads level 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class restartPanel : MonoBehaviour {
	Transform close_btn;
	Transform root;
	Transform cancel_btn;
	Transform YES_btn;
	Text te1;
	Text te2;
	// Use this for initialization
	void Start ()
    {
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
		te1.text = otherInfo.getInfo (8);
		te2.text = otherInfo.getInfo (9);
		YES_btn.Find ("Text").GetComponent<Text> ().text = otherInfo.getInfo (10);
		cancel_btn.Find ("Text").GetComponent<Text> ().text = otherInfo.getInfo (11);
	}

	void Click(Transform tr){
		// The home panel is shown at once, while the shrink tween is still running.
		if(tr==cancel_btn||tr==close_btn){
			audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
			root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(()=>{Destroy(gameObject);});
			homePanel.instance.show ();
		}
		else if (tr==YES_btn) {
			// This path plays no click sound and does not tween the panel away; both stores are
			// cleared before loadLevel(1) is called.
			SQLManager.GetInstance ().DeleAll ();
			clearUnityData ();
			GameManager.GetInstance ().loadLevel (1);
		}
	}
	void clearUnityData(){
		PlayerPrefs.DeleteKey ("curWorld");
		PlayerPrefs.DeleteKey ("curLevel");
		PlayerPrefs.DeleteKey ("curPassLevel");
		PlayerPrefs.DeleteKey ("curJQ");
		PlayerPrefs.DeleteKey ("ISOVERGAME");
	}
}
