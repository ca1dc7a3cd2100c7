/*
 * Checks clicks on digit buttons, identified by object name, against the comma-separated sequence
 * in Answerstr, bouncing each clicked button as it goes. A correct digit advances the position,
 * and a wrong one sends it back to the start. The last correct digit calls onOpen when GetCanOp
 * allows it. After that, isOver makes further clicks and re-enables do nothing, including the
 * bounce.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class click_by_one_by_move : baseGuizi
{

    /// <summary>
    /// Split once in Start; each entry must parse as an integer, since check compares them as
    /// numbers.
    /// </summary>
    public string Answerstr; //1,2,3,4,5
    string nextNumb;

    int index;
    string[] st;
    bool isOver;
    void Start()
    {
        if (Answerstr != string.Empty)
        {
            st = Answerstr.Split(',');
            index = 0;
        }

    }

    /// <summary>
    /// reset index
    /// </summary>
    void init()
    {
        index = 0;
    }

    /// <summary>
    /// Re-enabling the object discards partial progress unless the sequence was already completed.
    /// </summary>
    void OnEnable()
    {
        if (isOver)
        {
            return;
        }
        init();

    }


    public void Click1(GameObject go)
    {
        if (isOver)
        {
            return;
        }


        // Each accepted click bounces the button: it moves to local y 98 over 0.2 seconds and,
        // once that tween ends or is killed, back to y -21, whether or not the digit is right.
        go.transform.DOLocalMoveY(98, 0.2f).OnKill(() =>
        {
            go.transform.DOLocalMoveY(-21, 0.2f);
        });
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");


        // Only objects named "0" to "9" are checked; any other name still bounces but leaves the
        // position unchanged.
        if (go.name == "1")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                // A wrong digit resets to the start without being re-tested as the first digit:
                // for answer 1,2 the clicks 1,1,2 fail, since the second 1 resets and 2 then
                // mismatches entry 0.
                init();
            }


        }
        else if (go.name == "2")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "3")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "4")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "5")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "6")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "7")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "8")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "9")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
        else if (go.name == "0")
        {
            if (check(go.name))
            {
                return;
            }
            else
            {
                init();
            }
        }
    }

    /// <summary>
    /// click numb is right?
    /// </summary>
    bool check(string numb)
    {
        // Returns true only when a digit matched and more remain. Completion also returns false,
        // so Click1 resets the index, which matters only when GetCanOp refused and the sequence
        // must be entered again. For 1,2,3, clicking 1 and 2 moves index to 2, and 3 then matches
        // the last entry.
        if (int.Parse(st[index]) == int.Parse(numb))
        {
            if (index == st.Length - 1)
            {
                print(11);

                if (GetCanOp())
                {
                    onOpen();
                    isOver = true;
                }

                return false;
            }
            index++;

            return true;
        }

        return false;
    }
}
