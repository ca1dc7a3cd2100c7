/*
 * The same tip bubble as showTipPanel, but with a caller-set display time and an optional callback
 * run after fade-out and destruction.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class showTipPanel_new : MonoBehaviour
{
    Transform talk;

    Image talkImage;
    Text talkText;

    int talkID;
    OverCallback callB;

    public static showTipPanel_new instance;

    string talkinfo;

	int timeID;
    private void Awake()
    {
        init();
    }
    private void init()
    {
        if (instance)
        {

            return;
        }

        instance = this;
        talk = transform.Find("info");

        talkImage = transform.Find("info").gameObject.GetComponent<Image>();

        talkText = transform.Find("info/Text").gameObject.GetComponent<Text>();


    }
    public void showTalk(int talkID, float showTime, OverCallback cb = null)
    {
		if (this.talkID == talkID )
		return;
		// timeID 0 means no timer is pending. If one is pending, it is cancelled and the previous
		// callback fires at once, so the replaced tip's callback still runs.
		if (timeID != 0) {
			timerManager.GetInstance ().cancelTimer (timeID);
			timeID = 0;
			if (callB != null) {

				callB.Invoke ();
			}

		}

        callB = cb;
        init();
        this.talkID = talkID;
        talkinfo = GameTIshi.getInfo(talkID);

        talkText.text = talkinfo;
 		// Alpha is first set to full with a zero-length tween before the 0.5 s fade-in.
 		talkImage.DOFade(1, 0);
        talkImage.DOFade(1, 0.5f);
		timeID = timerManager.GetInstance().addTimer(showTime,over);
    }
	void over(int id,object obj)
	{
		// After the 1 s fade-out the object is destroyed at once and the callback runs afterwards,
		// so the callback should not rely on this panel.
		talkImage.DOFade (0, 1f).OnKill(() => {
			timeID = 0;
			DestroyImmediate (gameObject);
			if (callB != null) {

				callB.Invoke ();
			}
		});
	}

    public delegate void OverCallback();
}
