/*
 * On start, sets the saved canStart flag to 1 and shows the start button, then hides the parent
 * object 0.3 seconds later through a timerManager callback.
 */
using UnityEngine;

public class canStartGame : MonoBehaviour
{
    public Transform startBtn;
    void Start()
    {
        PlayerPrefs.SetInt("canStart", 1);
        startBtn.gameObject.SetActive(true);
        timerManager.GetInstance().addTimer(0.3f,heid);
    }

    void heid(int id, object obj)
    {
        transform.parent.gameObject.SetActive(false);
    }
}
