using UnityEngine;

public class btnClick : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        NewEventInterface.AddOnEvent(transform, click, "onClick");
    }
    void click(Transform tr)
    {
        // The grandparent needs a Click1(GameObject) handler, as in change_color_g5, and this
        // button's object is passed to it.
        transform.parent.parent.SendMessage("Click1", gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
