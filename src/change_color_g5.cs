/*
 * Runs a lights puzzle in which a press arrives by name through Click1(GameObject), for example
 * from btnClick on a grandchild, and toggles only the light of the same name under dianLiangRoot.
 * The board is solved when the lit set exactly matches the comma-separated Answerstr or, if one is
 * given, Answerstr1, and GetCanOp also returns true. onOpen then runs once, and later presses are
 * ignored.
 */
using UnityEngine;

public class change_color_g5 : baseGuizi {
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
    public string Answerstr;
    public string Answerstr1;
    string[] st;
    string[] st1;
    private bool isPass;
    // Use this for initialization
    void Start()
    {
        LightRoot = transform.Find("dianLiangRoot");
        if (Answerstr != string.Empty)
        {
            // Entries are not trimmed, so each must equal a child name exactly; "1, 5" yields "
            // 5", which only a child named " 5" would match.
            st = Answerstr.Split(',');
        }

        if (Answerstr1 != string.Empty)
        {
            st1 = Answerstr1.Split(',');
        }
    }

    public void Click1(GameObject go)
    {
        if (isPass)
            return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        changeState(go.name);
        check();

    }
    void changeState(string str)
    {
        Transform tr1 = LightRoot.Find(str);
        tr1.gameObject.SetActive(!tr1.gameObject.activeSelf);
    }

    /// <summary>
    /// This is an exact-set comparison: every lit child must be listed and every listed child must
    /// be lit. For example, the answer 1,5,9 passes only with those three lit and all others dark.
    /// </summary>
    bool isOK()
    {
        for (int i = 0; i < LightRoot.childCount; i++)
        {
            if (LightRoot.GetChild(i).gameObject.activeSelf)
            {
                if (System.Array.IndexOf(st ,LightRoot.GetChild(i).name) == -1)
                {
                    return false;
                }
            }
        }
        for (int i = 0; i < st.Length; i++)
        {
            if (LightRoot.Find(st[i]).gameObject.activeSelf == false)
            {
                return false;
            }
        }
        return true;
    }

    bool isOK1()
    {
        // An empty alternative answer never matches, which leaves isOK as the only way through.
        if (Answerstr1 == string.Empty)
            return false;
        for (int i = 0; i < LightRoot.childCount; i++)
        {
            if (LightRoot.GetChild(i).gameObject.activeSelf)
            {
                if (System.Array.IndexOf(st1, LightRoot.GetChild(i).name) == -1)
                {
                    return false;
                }
            }
        }
        for (int i = 0; i < st1.Length; i++)
        {
            if (LightRoot.Find(st1[i]).gameObject.activeSelf == false)
            {
                return false;
            }
        }
        return true;
    }

    void check()
    {
        if (isOK() || isOK1())
        {
            if (GetCanOp())
            {
                print("11111");
                onOpen();
                isPass = true;
            }
        }
    }
}
