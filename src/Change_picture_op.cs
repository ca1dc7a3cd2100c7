/*
 * Runs a combination lock over up to nine child buttons named "1" to "9", each holding a value
 * that cycles from 1 to MAXImage on click. Each button shows only its child object named after its
 * current value. After every click, the first btnCount values are compared with a1 to a9. A full
 * match calls onOpen once GetCanOp allows it, after which the display stops changing. Start caches
 * the buttons and wires clicks through init, and OnEnable later restores the start values while
 * the lock is still closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Change_picture_op : baseGuizi
{


    /// <summary>
    /// Looked up by name in Start; a missing child stays null, so init skips it and Click1 never
    /// matches it.
    /// </summary>
    private Transform item_btn1, item_btn2, item_btn3,
    item_btn4, item_btn5, item_btn6, item_btn7, item_btn8, item_btn9;

    /// <summary>
    /// How many leading buttons take part in the check; only values 1 to 9 can ever lead to
    /// success.
    /// </summary>
    public int btnCount;
    /// <summary>
    /// Highest value a button reaches before wrapping back to 1.
    /// </summary>
    public int MAXImage;
    /// <summary>
    /// Values the buttons start from, both in Start and on each re-enable before the lock opens; a
    /// start value of 0 becomes 1 on the first click.
    /// </summary>
    public int start1, start2, start3, start4, start5,
        start6, start7, start8, start9;

    /// <summary>
    /// Target value for each button; only the first btnCount of them are compared.
    /// </summary>
    public int a1, a2, a3, a4, a5, a6, a7, a8, a9;

    /// <summary>
    /// Set once success calls onOpen; from then on changePassWord returns at once and OnEnable no
    /// longer resets.
    /// </summary>
    bool isOpen;
    bool isInit;

    /// <summary>
    /// Current value of each button, copied from the start values and advanced by Click1.
    /// </summary>
    int lock1, lock2, lock3, lock4, lock5, lock6, lock7, lock8, lock9;

    void Start()
    {
        lock1 = start1;
        lock2 = start2;
        lock3 = start3;
        lock4 = start4;
        lock5 = start5;
        lock6 = start6;
        lock7 = start7;
        lock8 = start8;
        lock9 = start9;


        // The buttons must be found before init, which uses these references to wire clicks and
        // show the first images.
        item_btn1 = transform.Find("1");
        item_btn2 = transform.Find("2");
        item_btn3 = transform.Find("3");
        item_btn4 = transform.Find("4");
        item_btn5 = transform.Find("5");
        item_btn6 = transform.Find("6");
        item_btn7 = transform.Find("7");
        item_btn8 = transform.Find("8");
        item_btn9 = transform.Find("9");

        init();
        isInit = true;

    }

    void OnEnable()
    {

        // Before Start has run the references are unset, and Start does its own init, so only
        // later re-enables reset here.
        if (isInit && !isOpen)
        {
            lock1 = start1;
            lock2 = start2;
            lock3 = start3;
            lock4 = start4;
            lock5 = start5;
            lock6 = start6;
            lock7 = start7;
            lock8 = start8;
            lock9 = start9;
            init();
        }
    }

    void init()
    {
        // Passing true makes changePassWord only show the current image, with no sound and no
        // success check.
        if (item_btn1)
        {
            NewEventInterface.AddOnEvent(item_btn1, Click1, "onClick");

            changePassWord(item_btn1.gameObject, lock1, true);


        }

        if (item_btn2)
        {
            NewEventInterface.AddOnEvent(item_btn2, Click1, "onClick");
            changePassWord(item_btn2.gameObject, lock2, true);

        }

        if (item_btn3)
        {
            NewEventInterface.AddOnEvent(item_btn3, Click1, "onClick");
            changePassWord(item_btn3.gameObject, lock3, true);

        }

        if (item_btn4)
        {
            NewEventInterface.AddOnEvent(item_btn4, Click1, "onClick");
            changePassWord(item_btn4.gameObject, lock4, true);

        }

        if (item_btn5)
        {
            NewEventInterface.AddOnEvent(item_btn5, Click1, "onClick");
            changePassWord(item_btn5.gameObject, lock5, true);

        }

        if (item_btn6)
        {
            NewEventInterface.AddOnEvent(item_btn6, Click1, "onClick");
            changePassWord(item_btn6.gameObject, lock6, true);

        }

        if (item_btn7)
        {
            NewEventInterface.AddOnEvent(item_btn7, Click1, "onClick");
            changePassWord(item_btn7.gameObject, lock7, true);

        }

        if (item_btn8)
        {
            NewEventInterface.AddOnEvent(item_btn8, Click1, "onClick");
            changePassWord(item_btn8.gameObject, lock8, true);

        }

        if (item_btn9)
        {
            NewEventInterface.AddOnEvent(item_btn9, Click1, "onClick");
            changePassWord(item_btn9.gameObject, lock9, true);

        }
    }

    /// <summary>
    /// this changed sprite or label
    /// </summary>
    public void Click1(Transform tr)
    {
        GameObject go = tr.gameObject;
        // Finds which button was pressed by reference, then advances and wraps its value: with
        // MAXImage 4, a value of 4 becomes 5, equals MAXImage + 1 and resets to 1.
        if (tr == item_btn1)
        {
            lock1++;
            if (lock1 == MAXImage + 1)
            {
                lock1 = 1;
            }
            changePassWord(go, lock1);
        }
        else if (tr == item_btn2)
        {
            lock2++;
            if (lock2 == MAXImage + 1)
            {
                lock2 = 1;
            }
            changePassWord(go, lock2);
        }
        else if (tr == item_btn3)
        {
            lock3++;
            if (lock3 == MAXImage + 1)
            {
                lock3 = 1;
            }
            changePassWord(go, lock3);
        }
        else if (tr == item_btn4)
        {
            lock4++;
            if (lock4 == MAXImage + 1)
            {
                lock4 = 1;
            }
            changePassWord(go, lock4);
        }
        else if (tr == item_btn5)
        {
            lock5++;
            if (lock5 == MAXImage + 1)
            {
                lock5 = 1;
            }
            changePassWord(go, lock5);
        }
        else if (tr == item_btn6)
        {
            lock6++;
            if (lock6 == MAXImage + 1)
            {
                lock6 = 1;
            }
            changePassWord(go, lock6);
        }
        else if (tr == item_btn7)
        {
            lock7++;
            if (lock7 == MAXImage + 1)
            {
                lock7 = 1;
            }
            changePassWord(go, lock7);
        }
        else if (tr == item_btn8)
        {
            lock8++;
            if (lock8 == MAXImage + 1)
            {
                lock8 = 1;
            }
            changePassWord(go, lock8);
        }
        else if (tr == item_btn9)
        {
            lock9++;
            if (lock9 == MAXImage + 1)
            {
                lock9 = 1;
            }
            changePassWord(go, lock9);
        }

    }

    /// <summary>
    /// change label or sprite
    /// </summary>
    void changePassWord(GameObject go, int numb, bool init = false)
    {

        // Once open, clicks still change the stored values, but the display stays as it was when
        // the lock opened.
        if (isOpen)
        {

            return;
        }
        // Hides every child of the button first, so only the one matching the new value is
        // visible.
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.SetActive(false);
        }

        if (init)
        {
            // On init a missing child for the value is allowed, so a start value such as 0 with no
            // child named "0" leaves the button blank.
            if (go.transform.Find("" + numb))
            {

                go.transform.Find("" + numb).gameObject.SetActive(true);
            }
            return;
        }

        // A normal click expects a child named after the new value; the sound plays only on
        // clicks, not on init.
        go.transform.Find("" + numb).gameObject.SetActive(true);
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        // Every click re-checks all participating buttons, not only the one pressed, so the lock
        // opens on whichever click completes the combination.
        if (btnCount == 1)
        {
            if (lock1 == a1)
            {
                success();
            }
        }
        else if (btnCount == 2)
        {
            if (lock1 == a1 && lock2 == a2)
            {
                success();
            }
        }
        else if (btnCount == 3)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3)
            {
                success();
            }
        }
        else if (btnCount == 4)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4)
            {
                success();
            }
        }
        else if (btnCount == 5)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5)
            {
                success();
            }
        }
        else if (btnCount == 6)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5 && lock6 == a6)
            {
                success();
            }
        }
        else if (btnCount == 7)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5 && lock6 == a6 && lock7 == a7)
            {
                success();
            }
        }
        else if (btnCount == 8)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5 && lock6 == a6 && lock7 == a7 && lock8 == a8)
            {
                success();
            }
        }
        else if (btnCount == 9)
        {
            if (lock1 == a1 && lock2 == a2 && lock3 == a3 && lock4 == a4 && lock5 == a5 && lock6 == a6 && lock7 == a7 && lock8 == a8 && lock9 == a9)
            {
                success();
            }
        }
    }

    /// <summary>
    /// password success
    /// </summary>
    void success()
    {
        // If GetCanOp refuses, isOpen stays false, and the next click that leaves all values
        // matching calls this again.
        if (GetCanOp())
        {
            onOpen();
            isOpen = true;
        }
    }
}
