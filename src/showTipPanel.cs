/*
 * Shows one localized tip bubble. showTalk fetches the text for an ID from GameTIshi, fades the
 * image in over 0.5 s and starts a 2 s timer. The timer's over callback fades the image out over
 * 0.5 s and destroys the panel. Repeating the current ID does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class showTipPanel : MonoBehaviour
{
    Transform talk;

    Image talkImage;
    Text talkText;

    int talkID;
    string talkinfo;

    public static showTipPanel instance;

	int timerID;
    private void Awake()
    {
        init();
    }

    private void init()
    {
        // A destroyed panel tests false in Unity, so a newly created panel can take over instance
        // once the old one is gone.
        if (instance)
        {

            return;
        }

        instance = this;
        talk = transform.Find("info");

        talkImage = transform.Find("info").gameObject.GetComponent<Image>();

        talkText = transform.Find("info/Text").gameObject.GetComponent<Text>();


    }
    public void showTalk(int talkID)
    {
        if (this.talkID == talkID) return;
        init();
        this.talkID = talkID;
        talkinfo = GameTIshi.getInfo(talkID);

        talkText.text = talkinfo;

        talkImage.DOFade(1, 0.5f);
		timerID = timerManager.GetInstance().addTimer(2,over);
    }

    void heid()
    {

		talkImage.DOFade (0, 2.5f).OnKill(() => {
			DestroyObject (gameObject);
		});


    }

	void over(int id,object obj)
	{
		talkImage.DOFade (0, 0.5f).OnKill(() => {
			DestroyObject (gameObject);
		});
	}
}
