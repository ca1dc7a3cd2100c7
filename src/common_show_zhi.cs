/*
 * Shows an enlarged picture of the selected scene object when its name contains "zhi", loaded from
 * Resources under a folder named for the current level. Each enable pops the picture in over a
 * dimmed background and reveals the return button when the pop ends. Pressing return shrinks the
 * picture and then goes back to the previous panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class common_show_zhi : MonoBehaviour
{
    Transform btn_return, image;
    bool isInit;


    void Start()
    {
        btn_return = transform.Find("return");
        btn_return.gameObject.SetActive(false);
        image = transform.Find("image");
        show();
        EventInterface.AddOnEvent(btn_return.gameObject, gameObject, "Click", "onClick");
    }

    void OnEnable()
    {
        // isInit stays false in this class, so this runs on every enable; on the first enable it
        // runs before Start, hence the lookups while image is still null.
        if (!isInit)
        {
            transform.GetComponent<Image>().DOFade(0.7f, 0);

            if (image == null)
            {
                image = transform.Find("image");
                btn_return = transform.Find("return");
            }
            image.localScale = Vector3.zero;
        }


        image.DOScale(new Vector3(1, 1, 1), GameManager.sceneAnimTime).SetEase(Ease.OutBack).OnKill(() =>
        {
            btn_return.gameObject.SetActive(true);

        });

    }

    public void show()
    {
        GameObject select = gameSceneManager.instance.GetSelectOBJ();
        if (select != null)
        {
            if (select.name.Contains("zhi"))
            {

                // For level 2 and an object named zhi1, the path becomes item2/zhi1.
                string pathName = "item" + GameManager.cur_level + "/";

                Sprite sp = Resources.Load(pathName + select.name, typeof(Sprite)) as Sprite;
                // When no sprite is found, the image keeps whatever sprite it already had.
                if (sp == null)
                {

                    print("没有找到资源" + select.name);
                    return;
                }
                image = transform.Find("image");
                image.GetComponent<Image>().sprite = sp;
                image.GetComponent<Image>().SetNativeSize();


            }



        }
    }

    public void Click(GameObject go)
    {
        Transform goTrans = go.transform;

        if (goTrans == btn_return)
        {
            btn_return.gameObject.SetActive(false);
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            // The panel is left only after the shrink tween ends, through over.
            image.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.InBack).OnKill(over);
        }
    }

    void over()
    {
        gameSceneManager.instance.lastPanel(false, false);
    }

}
