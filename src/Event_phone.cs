/*
 * Shows a message picked by device language, with a return button that goes back to the previous
 * panel through PanelManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Event_phone : MonoBehaviour {
	Transform return_btn;
	Text te;
	// Use this for initialization
	void Start () {
		return_btn = transform.Find ("return");
		te=transform.Find ("info").GetComponent<Text> ();
		EventInterface.AddOnEvent (return_btn.gameObject,this.gameObject,"Click","onClick");
		// All three Chinese language values share one text, Japanese has its own, and every other
		// language falls back to English.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.ChineseTraditional:
			te.text="我需要电脑里的一个文件，通过电子邮件发给我，作为回报，我会告诉你开门密码";
			break;
		case SystemLanguage.Japanese:
			te.text="私はパソコンの中の1つのファイル、電子メール送ってくれて、見返りとして、私はあなたに教えてドアのパスワード";
			break;
		default :
			te.text="I need a file on the computer and send it to me via email. In return, I'll tell you the password";
			break;
		}
	}
	
	public void Click(GameObject go){
		print (go.name);
		Transform trans = go.transform;
		// Only the return button acts, after the clicked object's name is printed.
		if (trans == return_btn) {
			audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
			PanelManager.GetInstance ().lastPanel ();
		}
	}
}
