/*
 * Opens a link panel where each button plays the click sound and closes the panel; the non-close
 * buttons then open a target through GameManager or load the about panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GZPanel : MonoBehaviour {
	Transform close_btn1;
	Transform root;
	Transform xlBtn;
	Transform faceBtn;
	Transform aboutUS;
	void Awake () {
		root = transform.Find ("root");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/close");
		xlBtn = root.Find ("xlBtn");
		faceBtn = root.Find ("faceBookBtn");
		aboutUS = root.Find ("aboutBtn");
		NewEventInterface.AddOnEvent (close_btn1,  onClick , "onClick");
		NewEventInterface.AddOnEvent (xlBtn,  onClick , "onClick");
		NewEventInterface.AddOnEvent (faceBtn,  onClick , "onClick");
		NewEventInterface.AddOnEvent (aboutUS,  onClick , "onClick");
	}

	public void onClick(Transform tr){
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		// The close tween starts before the branch, so every button, not just close, destroys this
		// panel once the tween ends or is killed.
		root.DOScale (new Vector3 (0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(()=>{Destroy(gameObject);});
		if (tr == xlBtn) {
			GameManager.GetInstance ().goToWB();
		}else if(tr==faceBtn){
			GameManager.GetInstance ().goToFace();
		}else if(tr==aboutUS){	
			PanelManager.GetInstance().LoadOther("Prefabs/public/aboutPanel",GameObject.Find("Canvas_ui/Root").transform);
		}
	}
	
	void Update () {
	
	}
}
