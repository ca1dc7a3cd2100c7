/*
 * Keeps a persistent counter in PlayerPrefs, starting at 1, and shows the sprite for its current
 * value. changeJQ advances and saves the counter, updates the sprite, then checks whether the
 * current world and new value hit one of four fixed pairs. Each pair loads a prefab, uses items or
 * changes open states of named entries in scenes 18 and 19. Other objects reach it through the
 * static instance, which is set only once Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class jieqiManager : MonoBehaviour
{


    public static jieqiManager instance;

    Image ShowImage;
    int curJQ;
    void Start()
    {
        instance = this;
        ShowImage = transform.GetChild(0).GetComponent<Image>();
        curJQ = GetCurJQ();
        showImageOP(curJQ);

    }


    /// <summary>
    /// get cur
    /// </summary>
    public int GetCurJQ()
    {
        // Returns 1 when nothing has been saved yet.
        return PlayerPrefs.GetInt("curJQ", 1);
    }


    public void changeJQ()
    {

        // Advances the in-memory value and saves it; this relies on Start having already loaded
        // curJQ from storage.
        curJQ++;
        PlayerPrefs.SetInt("curJQ", curJQ);
        showImageOP(curJQ);
        changeWorld();
    }

    void showImageOP(int index)
    {

        // For value 3 the sprite loaded is jieqi/3.
        ShowImage.sprite = GameManager.GetInstance().loadUISprite("jieqi/" + index);
    }


    /// <summary>
    /// change word
    /// </summary>
    void changeWorld()
    {

        int curWorld = GameManager.GetInstance().GetCurWorld();

        // Only exact matches trigger anything, so each branch fires on the one step that reaches
        // its value in its world.
        if (curWorld == 1 && curJQ == 6)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/pass1", GameObject.Find("Canvas_ui/Root").transform);

        }
        else if (curWorld == 2 && curJQ == 11)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/pass2", GameObject.Find("Canvas_ui/Root").transform);

            gameSceneManager.instance.useItem("g1_yumao", true);
            gameSceneManager.instance.useItem("g1_qiuying", true);
            gameSceneManager.instance.useItem("g1_qiuying", true);
        }
        else if (curWorld == 3 && curJQ == 15)
        {

            PanelManager.GetInstance().LoadOther("Prefabs/public/pass3", GameObject.Find("Canvas_ui/Root").transform);


            // Entry names are built as strings from numbers, such as "4", and every change here
            // targets scene 19.
            changeState_donOpen(4 + "", 19);
            changeState_Open(1 + "", 19);
            changeState_Open(6 + "", 19);
            changeState_Open(2 + "", 19);
            changeState_Open(3 + "", 19);
            changeState_Open(10 + "", 19);

            // The scene is reinitialized after a 0.2 second delay rather than at once.
            timerManager.GetInstance().addTimer(0.2f, change19);
        }
        else if (curWorld == 4 && curJQ == 19)
        {
            // This branch loads no prefab; it only changes entries for scene 18 and refreshes that
            // scene later.
            changeState_donOpen(4 + "", 18);
            changeState_donOpen(10 + "", 18);
            changeState_Open(5 + "", 18);
            timerManager.GetInstance().addTimer(0.2f, change18);
        }



    }

    void change18(int id, object obj)
    {
        // If the scene object is not found, nothing is refreshed.
        GameObject scene = gameSceneManager.instance.FindGlobalOBJ("scene18");
        if (scene != null)
        {
            scene.GetComponent<scenePanel_common>().initData();
        }
    }
    void change19(int id, object obj)
    {
        GameObject scene = gameSceneManager.instance.FindGlobalOBJ("scene19");
        if (scene != null)
        {
            scene.GetComponent<scenePanel_common>().initData();
        }
    }

    void changeState_donOpen(string st, int scene)
    {
        SQLManager.GetInstance().addDontCanOpenName(st, scene, 1);
    }
    void changeState_Open(string st, int scene)
    {
        SQLManager.GetInstance().addCanOpenName(st, scene, 1);
    }

}
