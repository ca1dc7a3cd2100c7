/*
 * Three-choice prompt: choosing sele1 hides sele1 and sele2 and shows sele3, choosing sele3
 * restores the first two, and choosing sele2 calls onOpen.
 */
using UnityEngine;
using UnityEngine.UI;

public class seleop : baseGuizi {
	Transform seleBtn1;
	Transform seleBtn2;
	Transform seleBtn3;

	// Use this for initialization
	void Start () {
		seleBtn1 = transform.Find ("sele1");
		seleBtn2 = transform.Find ("sele2");
		seleBtn3 = transform.Find ("sele3");
		NewEventInterface.AddOnEvent (seleBtn1, new NewEventInterface.callBC (click), "onClick");
		NewEventInterface.AddOnEvent (seleBtn2, new NewEventInterface.callBC (click), "onClick");
		NewEventInterface.AddOnEvent (seleBtn3, new NewEventInterface.callBC (click), "onClick");
	}

	/// <summary>
	/// All three buttons share this handler; a Transform matching none of them is ignored, and
	/// sele2 changes no visibility itself.
	/// </summary>
	void click(Transform tr){
		if (tr == seleBtn1) {
			showCant ();
		} else if(tr == seleBtn2){
			onOpen ();
		}else if(tr == seleBtn3){
			seleBtn3.gameObject.SetActive (false);
			seleBtn1.gameObject.SetActive (true);
			seleBtn2.gameObject.SetActive (true);
		}
	}

	void showCant(){
		seleBtn1.gameObject.SetActive (false);
		seleBtn2.gameObject.SetActive (false);
		seleBtn3.gameObject.SetActive (true);
	}
}
