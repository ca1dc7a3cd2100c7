using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Talk panel: shows a talk's lines one at a time, the next on each click, then closes and calls back.
/// </summary>
public class readMessagePanel : MonoBehaviour
{
    public delegate void talkOverCallback();

    private talkOverCallback callBack;
    private ArrayList talkList;
    private int index;
    private Text talkText;

    void Awake()
    {
        talkText = transform.Find("info/Text").GetComponent<Text>();
        NewEventInterface.AddOnEvent(transform, Click);
    }

    public void showTalk(int id, talkOverCallback CB)
    {
        callBack = CB;
        talkList = talkInfos.getTalkList(id);
        index = 0;
        showNext();
    }

    void Click(Transform tr)
    {
        showNext();
    }

    void showNext()
    {
        if (talkList == null || index >= talkList.Count)
        {
            close();
            if (callBack != null)
            {
                callBack();
            }
            return;
        }
        talkText.text = (string)talkList[index];
        index++;
    }

    public void close()
    {
        Destroy(gameObject);
    }
}
