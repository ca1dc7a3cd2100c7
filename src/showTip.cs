/*
 * On Start, asks GameManager to show the tip whose ID is set in talkID.
 */
using UnityEngine;

public class showTip : MonoBehaviour 
{
    public int talkID;

    private void Start()
    {
        GameManager.GetInstance().showTip(talkID);
    }
}
