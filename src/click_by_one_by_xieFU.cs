/*
 * Code-entry puzzle: each number button press is compared with the next entry of the
 * comma-separated Answerstr, and each correct digit reveals the child of zi at that position. A
 * wrong digit hides every revealed child and restarts from the first entry. When the last digit is
 * correct and GetCanOp allows it, onOpen is called and isOver is set, after which clicks and
 * re-enabling no longer reset the display.
 */
using UnityEngine;

public class click_by_one_by_xieFU : baseGuizi
{
    public string Answerstr;
    string nextNumb;
    int index;
    Transform ziRoot;
    /// <summary>
    /// The answer entries from Answerstr; this stays unset when Answerstr is empty.
    /// </summary>
    string[] st;
    bool isOver;
    /// <summary>
    /// Set at the end of Start, because OnEnable runs before Start on first activation; until then
    /// init skips initzi, since ziRoot has not been found yet.
    /// </summary>
    bool isInit;
    void Start()
    {
        ziRoot = transform.Find("zi");
        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }
        isInit = true;
    }

    void init()
    {
        index = 0;
        if (!isInit)
            return;
        initzi();
    }

    void OnEnable()
    {
        if (isOver)
            return;
        init();
    }

    void initzi()
    {
        // Children of zi are indexed by answer position, because check reveals child index for
        // each correct entry.
        for (int i = 0; i < ziRoot.childCount; i++)
        {
            ziRoot.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void Click1(GameObject go)
    {
        if (isOver)
            return;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Each branch treats the button name the same way, so only buttons named 0 to 9 react and
        // any other name is ignored.
        if(go.name == "1")
        {
            // check returns true for a correct non-final digit and for the solving one; a wrong
            // digit, or a final one that GetCanOp refuses, falls through to init, resetting the entry.
            if (check(go.name))
                return;
            init();
        }else if (go.name == "2")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "3")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "4")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "5")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "6")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "7")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "8")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "9")
        {
            if (check(go.name))
                return;
            init();
        }else if (go.name == "0")
        {
            if (check(go.name))
                return;
            init();
        }
    }

    bool check(string numb)
    {
        // int.Parse compares the values as numbers, so an entry "07" matches button 7. Example:
        // with Answerstr "3,1,4", pressing 3 reveals child 0 and moves index to 1.
        if(int.Parse(st[index]) == int.Parse(numb))
        {
            ziRoot.GetChild(index).gameObject.SetActive(true);
            if (index == st.Length - 1)
            {
                //是最后一个
                print(11);
                if (GetCanOp())
                {
                    onOpen();
                    // Once this is set, Click1 and OnEnable return early and the solved display is
                    // kept.
                    isOver = true;
                }
                return isOver;
            }
            else
            {
                index += 1;
                return true;
            }
        }
        return false;
    }
}
