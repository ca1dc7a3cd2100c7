/*
 * Whack-a-mole round: each wave picks three distinct holes from 1 to 24, slides their mice up and
 * drops them again after 1.6 seconds, and a new wave starts every 2 seconds. Clicking a raised
 * mouse hides it, counts a hit, moves the hit marker there and flashes that hole's ok object.
 * After wave 7, 21 or more hits call onOpen; otherwise tip 17 is shown and the round restarts 3
 * seconds later. timerID1 holds the latest wave or restart timer so OnDisable can cancel it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class g1_dadishu : baseGuizi {
	/// <summary>
	/// Waves per round. With three mice per wave, the 21-hit threshold in OverShow means every
	/// mouse must be hit.
	/// </summary>
	int max_boShu = 7;

    Text showText;
    Transform MouseRoot;
    Transform CZtr;
    bool isShow;
    /// <summary>
    /// Hole numbers of the current wave; 0 means empty, because hole numbers start at 1.
    /// </summary>
    int[] showItemList = new int[3];
    int cur_boShu = 0;
    int czTimeID;
    int isOKCount = 0;
    bool isInit;
    int timerID1;
	// Use this for initialization
	void Start () {
        MouseRoot = transform.Find("laoshu");
        CZtr = transform.Find("cz");
        showText = transform.Find("Text").GetComponent<Text>();
		// OnEnable ran before Start with isInit false and did nothing, so the first wave is
		// started here.
		showMouse ();
        isInit = true;
	}

    void init()
    {
        if (!isInit)
            return;
        // Counters reset before showMouse, since showMouse raises cur_boShu to 1 for the first
        // wave.
        cur_boShu = 0;
        isOKCount = 0;
        isShow = false;
        showMouse();
    }
    void OnEnable()
    {
        init();
    }

    void OnDisable()
    {
        if(timerID1 != 0)
            timerManager.GetInstance().cancelTimer(timerID1);
    }

    void setNextShowCount()
    {
        // The array is replaced before drawing so RandomShowItemIndex checks only against this
        // wave's picks; count is fixed at 3, so only the last branch runs.
        showItemList = new int[3];
        int count = 3;
        if (count == 1)
        {
            showItemList[0] = RandomShowItemIndex();
        }
        else if (count == 2)
        {
            showItemList[0] = RandomShowItemIndex();
            showItemList[1] = RandomShowItemIndex();
        }
        else if(count == 3)
        {
            showItemList[0] = RandomShowItemIndex();
            showItemList[1] = RandomShowItemIndex();
            showItemList[2] = RandomShowItemIndex();
        }
    }

    int RandomShowItemIndex()
    {
        // The integer Range excludes its upper bound, which gives holes 1 to 24. A value already
        // picked in this wave is redrawn recursively.
        int index = UnityEngine.Random.Range(1,25);
        for (int i = 0; i < showItemList.Length; i++)
        {
            if (index == showItemList[i])
            {
                return RandomShowItemIndex();
            }
        }
        return index;
    }

    void showMouse()
    {
        isShow = true;
        cur_boShu++;
        setNextShowCount();
        timerID1 = timerManager.GetInstance().addTimer(2.0f, OverShow);
        for (int i = 0; i < 3; i++)
        {
            int k = showItemList[i];
            if (k != 0)
            {
                // Hole children are named by number and hold their mouse at mask/1. It rises to
                // local Y -1.3 over 1.3 seconds and is scheduled to drop at 1.6 seconds, before
                // the next wave at 2 seconds.
                Transform item = MouseRoot.Find(k + "/mask/1");
                item.gameObject.SetActive(true);
                item.DOLocalMoveY(-1.3f, 1.3f).SetEase(Ease.OutBack);
                timerManager.GetInstance().addTimer(1.6f,heid, item);
            }
        }
    }
    void OverShow(int id, object obj)
    {
        // Runs after each wave, and the hit count is judged only after the seventh.
        if (cur_boShu == max_boShu)
        {
            if (isOKCount >= 21)
            {
                onOpen();
            }
            else
            {
                timerID1 = timerManager.GetInstance().addTimer(3.0f, nextGame);
                GameManager.GetInstance().showTip(17);
            }
            return;
        }
        showMouse();
    }

    void nextGame(int id, object obj)
    {
        init();
    }
    void heid(int id, object obj)
    {
        Transform item = (Transform)obj;
        item.DOLocalMoveY(-35.9f, 0.4f);
        // isShow is cleared after the first mouse of a wave drops, so clicks are ignored until
        // showMouse starts the next wave.
        isShow = false;
    }
    void Click1(GameObject go)
    {
        if (!isShow)
            return;
        // A click counts only when the hole belongs to this wave and its mouse is still active;
        // the mouse is then deactivated, so it cannot be hit twice.
        int numb = int.Parse(go.name);
        if(isClick(numb))
        {
            if (MouseRoot.Find(numb + "/mask/1").gameObject.activeSelf)
            {
                isOkShow();
                MouseRoot.Find(numb + "/mask/1").gameObject.SetActive(false);
                Transform item = MouseRoot.Find(numb + "/ok");
                // The hit marker moves to the clicked hole. A new hit cancels the pending hide, so
                // the marker stays 0.5 seconds after the latest hit.
                CZtr.localPosition = MouseRoot.Find(numb + "").localPosition;
                CZtr.gameObject.SetActive(true);
                if (czTimeID != 0)
                    timerManager.GetInstance().cancelTimer(czTimeID);
                czTimeID = timerManager.GetInstance().addTimer(0.5f, heidCZ);
                item.gameObject.SetActive(true);
                timerManager.GetInstance().addTimer(0.3f, heid1, item);
            }
        }
    }

    bool isClick(int numb)
    {
        for (int i = 0; i < showItemList.Length; i++)
        {
            if (numb == showItemList[i])
            {
                return true;
            }
        }
        return false;
    }
    void heid1(int id, object obj)
    {
        Transform item = (Transform)obj;
        item.gameObject.SetActive(false);
    }
    void heidCZ(int id, object obj)
    {
        CZtr.gameObject.SetActive(false);
        // Zero tells Click1 that no hide is pending to cancel.
        czTimeID = 0;
    }

    void isOkShow()
    {
        isOKCount++;
        showText.text = isOKCount + "";
    }
}
