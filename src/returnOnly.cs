/*
 * Wires the child named return to Click through NewEventInterface. A click on it plays the button
 * sound and asks PanelManager for the previous panel.
 */
using UnityEngine;

public class returnOnly : MonoBehaviour
{
    private Transform return_btn;

    // Use this for initialization
    void Start()
    {
        return_btn = transform.Find("return");
        NewEventInterface.AddOnEvent(return_btn,new NewEventInterface.callBC(Click),"onClick");	
    }

    public void Click(Transform tr)
    {
        // Click receives the clicked transform, so any other transform routed here is ignored.
        if (tr == return_btn)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            PanelManager.GetInstance().lastPanel(true,false);
        }
            
    }
}
