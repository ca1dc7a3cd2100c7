/*
 * Shows a no-connection notice whose four texts come from otherInfo entries 14 to 17, and whose
 * single button quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class noNetPanel : MonoBehaviour {
	Transform root;
	Transform closeGame_btn;

	void Awake () {
		root = transform.Find ("root");
		closeGame_btn = root.Find ("leaveGame");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		NewEventInterface.AddOnEvent (closeGame_btn,Click , "onClick");
		root.Find ("taitl").GetComponent<Text> ().text = otherInfo.getInfo (14);
		root.Find ("miaoshu").GetComponent<Text> ().text = otherInfo.getInfo (15);
		root.Find ("121").GetComponent<Text> ().text = otherInfo.getInfo(16);
		root.Find ("leaveGame/Text").GetComponent<Text> ().text = otherInfo.getInfo(17);
	}

	/// <summary>
	/// Registered only on leaveGame, so the clicked transform is not checked.
	/// </summary>
	void Click(Transform tr){
		Application.Quit ();
	}	
	
	void Update () {
	
	}
}
