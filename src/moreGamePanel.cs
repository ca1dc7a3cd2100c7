/*
 * Lists the other games held by MoreGameManager as clones of a template item in a scroll view.
 * Each clone's icon is renamed to its key, and both the icon and its goto button look that name up
 * in urlList and pass the url to Utils.isC4NOP.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Unity.Lang;

public class moreGamePanel : MonoBehaviour {
	Transform close_btn1;
	Transform root;
	Transform itemClone;
	Transform Content;
	Text TitleText;
	private string appl;
	void Awake () {
		itemClone = transform.Find ("root/item");
		root = transform.Find ("root");
		Content = root.Find ("Scroll View/Viewport/Content");
		root.DOScale (new Vector3 (1f, 1f, 1f), 0.4f).SetEase(Ease.OutBack);
		close_btn1 = transform.Find ("root/close");
		TitleText=transform.Find ("root/biaoti").GetComponent<Text>();
		NewEventInterface.AddOnEvent (close_btn1,  onClick , "onClick");
		TitleText.text = otherInfo.getInfo (12);
		initGameList ();
	}

	void initGameList(){
		// Reads iconInfo as it stands when the panel opens, so icons still downloading are not
		// listed and an empty dictionary gives no items.
		foreach( int key in MoreGameManager.GetInstance().iconInfo.Keys) {
			Transform clone = GameObject.Instantiate (itemClone);
			clone.Find ("Image/goto/Text").GetComponent<Text> ().text = otherInfo.getInfo (13);
			clone.Find ("Image").GetComponent<Image> ().sprite = MoreGameManager.GetInstance ().iconInfo [key];
			NewEventInterface.AddOnEvent (clone.Find ("Image"), Click, "ButtononClick");	
			NewEventInterface.AddOnEvent (clone.Find("Image/goto"), Click1, "ButtononClick");	
			// The int key turned back into text must match the urlList key; key 3 gives "3", which
			// would not find a config key written "03".
			clone.Find ("Image").name = key+string.Empty;
			clone.gameObject.SetActive (true);
			clone.SetParent (Content, false);
		}
		// Each item gets 620 units of width; for example 3 games give a content width of 1860. The
		// count comes from the icons shown.
		Content.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (620*MoreGameManager.GetInstance().iconInfo.Count,Content.gameObject.GetComponent<RectTransform>().sizeDelta.y);
	}

	public void onClick(Transform tr){
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if(tr==close_btn1)
		root.DOScale (new Vector3 (0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(()=>{Destroy(gameObject);});
	}

	private void Click(Transform tr){
		string url = MoreGameManager.GetInstance ().urlList [tr.name];
		Utils.isC4NOP (url);
	}

	private void Click1(Transform tr){
		string url = MoreGameManager.GetInstance ().urlList [tr.parent.name];
        Utils.isC4NOP (url);
	}
	
	void Update () {
	
	}
}
