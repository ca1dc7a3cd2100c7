/*
 * Runs a 3x3 lights puzzle. Buttons named 1 to 9 toggle the pressed cell and its up, down, left
 * and right neighbours, and each cell is a pair of lit and unlit objects of the same name whose
 * active states flip together. The puzzle is solved when every lit object except 5 is on and 5 is
 * off; this calls onOpen and blocks further presses. Clicking the panel itself scales and fades it
 * out, and each enable resets the board and plays a pop-in.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class change_color_9gge : baseGuizi {
    /// <summary>
    /// 9个灯开关
    /// </summary>
    private Transform LightRoot;
    private Transform extinctRoot;
    
    
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform btn4;
    private Transform btn5;
    private Transform btn6;
    private Transform btn7;
    private Transform btn8;
    private Transform btn9;

    private Transform Mask;

    private bool isPass;
    private bool isInit;
	// Use this for initialization
	void Start () {
        LightRoot = transform.Find("dianLiangRoot");
        extinctRoot = transform.Find("ximieRoot ");
        btn1 = transform.Find("btnRoot/1");
        btn2 = transform.Find("btnRoot/2");
        btn3 = transform.Find("btnRoot/3");
        btn4 = transform.Find("btnRoot/4");
        btn5 = transform.Find("btnRoot/5");
        btn6 = transform.Find("btnRoot/6");
        btn7 = transform.Find("btnRoot/7");
        btn8 = transform.Find("btnRoot/8");
        btn9 = transform.Find("btnRoot/9");
        NewEventInterface.AddOnEvent(btn1, Click, "onClick");
        NewEventInterface.AddOnEvent(btn2, Click, "onClick");
        NewEventInterface.AddOnEvent(btn3, Click, "onClick");
        NewEventInterface.AddOnEvent(btn4, Click, "onClick");
        NewEventInterface.AddOnEvent(btn5, Click, "onClick");
        NewEventInterface.AddOnEvent(btn6, Click, "onClick");
        NewEventInterface.AddOnEvent(btn7, Click, "onClick");
        NewEventInterface.AddOnEvent(btn8, Click, "onClick");
        NewEventInterface.AddOnEvent(btn9, Click, "onClick");

        Mask = this.transform;
        NewEventInterface.AddOnEvent(Mask, Click1, "onClick");
        isInit = true;
	}
    void OnEnable()
    {
        // isInit is false on the first enable because Start runs after OnEnable, so the reset only
        // happens on later enables, once the roots have been found.
        if (isInit)
        {
            for (int i = 0; i < LightRoot.childCount; i++)
            {
                LightRoot.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < extinctRoot.childCount; i++)
            {
                extinctRoot.GetChild(i).gameObject.SetActive(true);
            }
        }
        transform.DOScale(0f, 0f);
        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
        transform.GetComponent<Image>().DOFade(0f, 0f);
        transform.GetComponent<Image>().DOFade(0.7f, 0.5f);
    }
    public void Click1(Transform tr)
    {
        transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnKill(delegate { transform.gameObject.SetActive(false); });
        transform.GetComponent<Image>().DOFade(0f, 0.35f);
    }
    void Click(Transform tr)
    {
        // Once the puzzle is solved, presses are ignored; OnEnable resets the lights but leaves
        // this flag set.
        if (isPass)          
            return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeState(tr.name);
        changeOther(int.Parse(tr.name));
 
        check();
       
    }
    void changeState(string str)
    {
        Transform tr1 = LightRoot.Find(str);
        Transform tr2 = extinctRoot.Find(str);
        tr1.gameObject.SetActive(!tr1.gameObject.activeSelf);
        tr2.gameObject.SetActive(!tr2.gameObject.activeSelf);
    }
    /// <summary>
    /// The first loop returns on any unlit cell other than 5, so reaching the last test means cells
    /// 1-4 and 6-9 are all lit.
    /// </summary>
    void check()
    {
        for (int i = 0; i < LightRoot.childCount; i++)
        {
            if (LightRoot.GetChild(i).gameObject.activeSelf == false && LightRoot.GetChild(i).name != "5")
            {
                return;
            }
        }
        if (LightRoot.Find("5").gameObject.activeSelf == false)
        {
            onOpen();
            isPass = true;
        }
    }
    /// <summary>
    /// Cells are numbered row by row, so ±3 moves vertically and ±1 horizontally. For example, 4
    /// flips 1, 5 and 7 but not 3, because left moves are barred from column 1 (1, 4, 7) and right
    /// moves from column 3 (3, 6, 9).
    /// </summary>
    void changeOther(int index)
    {
        int v = index - 3;
        
        // The 1-9 bound drops moves off the top or bottom row; pressing 2 gives -1 here, so
        // nothing above it changes.
        if (v > 0 && v < 10)
        {
            changeState(v + "");
        }
        //左
        v = index - 1;
        if (index != 1 && index != 4 && index != 7)
        {
            if ((v >= 1 && v <= 3) || (v >= 4 && v <= 6) || (v >= 7 && v <= 9))
            {
                changeState(v + "");
            }
        }

        v = index + 1;
        if (index != 3 && index != 6 && index != 9)
        {
            if ((v >= 1 && v <= 3) || (v >= 4 && v <= 6) || (v >= 7 && v <= 9))
            {
                changeState(v + "");
            }
        }

        v = index + 3;
        if (v > 0 && v < 10)
        {
            changeState(v + "");
        }
    }
  
    

}
