/*
 * Drives the level-select screen. Start unlocks level 1, finds nodes 1 to 6 under Content and node
 * 7 and the home button on the panel itself, wires their clicks, then calls init to mark each
 * node. Each node has children Now, pass and sele: isNowPlay shows Now and sele, isPassPlay shows
 * only pass. enterGame loads only a level whose Now child is active. Level 7 appears once level 2
 * is unlocked, and loads only when level 7 itself is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class seleLevelPanel : MonoBehaviour {
	public Transform Content;
    private Transform level1Root;
	private Transform level2Root;
	private Transform level3Root;
	private Transform level4Root;
	private Transform level5Root;
	private Transform level6Root;
	private Transform level7Root;
	private Transform homeBtn;

	private Transform seleTr;

	public static seleLevelPanel instance;


	void Start () {

        instance = this;

        GameManager.UnlockLevel(1);
		level1Root = Content.Find("1");
		level2Root = Content.Find ("2");
		level3Root = Content.Find ("3");
		level4Root = Content.Find ("4");
		level5Root = Content.Find ("5");
		level6Root = Content.Find ("6");

		level7Root = transform.Find ("7");
		homeBtn = transform.Find ("homeBtn");
		NewEventInterface.AddOnEvent(level1Root,click,"ButtononClick");
		NewEventInterface.AddOnEvent(level2Root,click,"ButtononClick");
		NewEventInterface.AddOnEvent(level3Root,click,"ButtononClick");
		NewEventInterface.AddOnEvent(level4Root,click,"ButtononClick");
		NewEventInterface.AddOnEvent(level5Root,click,"ButtononClick");
		NewEventInterface.AddOnEvent(level6Root,click,"ButtononClick");
		NewEventInterface.AddOnEvent(level7Root,click,"onClick");
		NewEventInterface.AddOnEvent(homeBtn,GotoHome,"onClick");
		init ();
	    
	}
	/// <summary>
	/// Public re-check for showing level 7, using the same level 2 rule as init.
	/// </summary>
	public void Unlock()
	{
		if (isUnlokc (2)) {
			
			showLevel7 ();
		}

	}
	/// <summary>
	/// Does nothing unless ad_script has an instance. Otherwise it hides the banner, sets cur_level
	/// to 122 and loads the loading scene asynchronously.
	/// </summary>
	void GotoHome(Transform tr)
	{
		if (ad_script.instance == null)
			return;
		ad_script.GetInstance ().hiedBanner ();

		GameManager.cur_level = 122;

		Application.LoadLevelAsync ("loading");

	}
	void click(Transform tr)
	{
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		enterGame(tr);
	}
    void enterGame(Transform tr)
    {

		// A passed level has Now hidden, so clicking it shows the message built from otherInfo
		// entries 26 and 28 instead of loading it.
		if (!tr.Find ("Now").gameObject.activeSelf) {
			
			GameManager.GetInstance ().showMessage (otherInfo.getInfo (26), otherInfo.getInfo (28));
			return;

		}
		

		if (tr == level1Root)
		{
			GameManager.GetInstance().loadLevel(1);

		}
		else if (tr == level2Root)
		{
			GameManager.GetInstance().loadLevel(2);
		}
		else if (tr == level3Root)
		{
			GameManager.GetInstance().loadLevel(3);
		}
		else if (tr == level4Root)
		{
			GameManager.GetInstance().loadLevel(4);
		}
		else if (tr == level5Root)
		{
			GameManager.GetInstance().loadLevel(5);
		}
		else if (tr == level6Root)
		{
			GameManager.GetInstance().loadLevel(6);
		}
		else if(tr == level7Root)
		{
			if (isUnlokc (7)) {
				GameManager.GetInstance().loadLevel(7);
			} else {
			

				// Level 7 is visible but not unlocked, so a message box prefab is loaded under
				// this panel instead.
				PanelManager.GetInstance().LoadOther("Prefabs/public/messageBoxPanel",transform);
				
			}
		}
    }
    void init()
    {

		// Checks from level 6 downward, so the highest unlocked level becomes current and all
		// lower ones passed. For example, with 4 unlocked but not 5, levels 1 to 3 show pass, 4
		// shows Now, and 5 and 6 keep their scene defaults.
		if (isUnlokc (6)) {

			// With level 5 or 6 current, Content is tweened to local x -653 over one second.
			Content.DOLocalMoveX (-653, 1);

			isPassPlay (level1Root);
			isPassPlay (level2Root);
			isPassPlay (level3Root);
			isPassPlay (level4Root);
			isPassPlay (level5Root);
			isNowPlay (level6Root);
		
		} else if (isUnlokc (5)) {
			
			Content.DOLocalMoveX (-653, 1);
			isPassPlay (level1Root);
			isPassPlay (level2Root);
			isPassPlay (level3Root);
			isPassPlay (level4Root);
			isNowPlay (level5Root);
		} else if (isUnlokc (4)) {
			isPassPlay (level1Root);
			isPassPlay (level2Root);
			isPassPlay (level3Root);
			isNowPlay (level4Root);
		} else if (isUnlokc (3)) {
			isPassPlay (level1Root);
			isPassPlay (level2Root);
			isNowPlay (level3Root);
		} else if (isUnlokc (2)) {
			isPassPlay (level1Root);
			isNowPlay (level2Root);
		} else if (isUnlokc (1)) {
			isNowPlay (level1Root);
		}
		if (isUnlokc (2)) {
			showLevel7 ();
		}

		// When GetIsPassOver returns 1, level 6 is switched from current to passed after the chain
		// above.
		if (GameManager.GetInstance ().GetIsPassOver () == 1) {
			isPassPlay (level6Root);
		}

    }

	private void showLevel7()
	{
		level7Root.gameObject.SetActive (true);
		// Level 7's own pass flag decides between passed and current.
		if (GameManager.GetInstance ().GetIsPassOver_7 () == 1) {
			isPassPlay (level7Root);
		} else {
			isNowPlay (level7Root);
		}

	}



    private void isNowPlay(Transform tr)
    {

		tr.gameObject.SetActive (true);
        tr.Find("Now").gameObject.SetActive(true);
        tr.Find("pass").gameObject.SetActive(false);
        tr.Find("sele").gameObject.SetActive(true);

    }
    private void isPassPlay(Transform tr)
    {

		tr.gameObject.SetActive (true);
		tr.Find("Now").gameObject.SetActive(false);
        tr.Find("pass").gameObject.SetActive(true);
        tr.Find("sele").gameObject.SetActive(false);
    }

    private bool isUnlokc(int level)
    {
        // A state of 1 means unlocked; any other value counts as locked.
        if (GameManager.GetLevelState(level) == 1)
        {

            return true;

        }
        return false;
    }

	// Update is called once per frame
	void Update () {
	}



}
