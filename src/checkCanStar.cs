/*
 * On wake, reads the saved canStart flag and, when it is nonzero, hides the named prompt child and
 * shows the start button.
 */
using UnityEngine;

public class checkCanStar : MonoBehaviour {
    public Transform startBtn;
    void Awake()
    {
        int canStart = PlayerPrefs.GetInt("canStart",0);
        // A missing key reads as 0, which leaves the scene as it was built.
        if (canStart == 0)
        {
        }else{
            transform.Find("点击打开柜子").gameObject.SetActive(false);
            startBtn.gameObject.SetActive(true);
        }
    }

    void Update()
    {
    }
}
