using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Timers;

public class loadingText : MonoBehaviour {

    Text tt;

    // Use this for initialization
    void Start () {
        tt = transform.GetComponent<Text>();
        over();
    }

    /// <summary>
    /// OnKill also fires when a finished tween is auto-killed, so the dots restart every second.
    /// </summary>
    void over()
    {
        // A destroyed Text kills its tween too; then the dots stop.
        if (tt == null)
            return;
        tt.text = string.Empty;
        tt.DOText(".....", 1).OnKill(over);
    }
    // Update is called once per frame
    void Update () {
      
    }
}
