using UnityEngine;

public class btnClick_c : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }
    void OnMouseUp()
    {
        // Works like btnClick but fires on mouse release, which needs a Collider on this object.
        transform.parent.parent.SendMessage("Click1", gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
