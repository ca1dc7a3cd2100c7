/*
 * Shop popup: on wake it scales its root in, hooks three purchase buttons and a close button to
 * onClick, and fills the three detail texts from otherInfo entries 2 to 4. Each purchase button
 * passes its own product id to GameManager.BuyProduct and leaves the panel open. Close scales the
 * root to zero and destroys the panel when that tween is done.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class shopPanel : MonoBehaviour
{
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform close_btn1;
    private Transform root;

    private Text priceText1;
    private Text priceText2;
    private Text priceText3;

    private Text detil1;
    private Text detil2;
    private Text detil3;
    private string appl;
    private bool isClick;
    private void Awake()
    {
        btn1 = transform.Find("root/gold_btn");
        btn2 = transform.Find("root/meigui1");
        btn3 = transform.Find("root/meigui999");
        root = transform.Find("root");
        root.DOScale(new Vector3(1,1,1),0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        priceText1 = btn1.Find("Text").GetComponent<Text>();
        priceText2 = btn2.Find("Text").GetComponent<Text>();
        priceText3 = btn3.Find("Text").GetComponent<Text>();

        detil1 = transform.Find("root/detil1").GetComponent<Text>();
        detil2 = transform.Find("root/detil2").GetComponent<Text>();
        detil3 = transform.Find("root/detil3").GetComponent<Text>();

        // All four buttons route to the same onClick.
        EventInterface.AddOnEvent(btn1.gameObject, gameObject, "onClick", "onClick");	
        EventInterface.AddOnEvent(btn2.gameObject,gameObject,"onClick","onClick");
        EventInterface.AddOnEvent(btn3.gameObject,gameObject,"onClick","onClick");

        EventInterface.AddOnEvent(close_btn1.gameObject,gameObject,"onClick","onClick");

        string p1 = string.Empty;
        string p2 = string.Empty;
        string p3 = string.Empty;

        priceText1.text = p2;
        priceText2.text = p1;
        priceText3.text = p3;

        detil1.text = otherInfo.getInfo(2);
        detil2.text = otherInfo.getInfo(3);
        detil3.text = otherInfo.getInfo(4);
    }

    public void onClick(GameObject go)
    {
        // Only close sets isClick, so purchases can be repeated, but once closing starts every
        // click is ignored.
        if (isClick)
            return;
        // Buttons are matched by transform identity against the ones found in Awake.
        Transform RT = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (RT == close_btn1)
        {
            isClick = true;
            // Destroy runs in OnKill, so the panel is removed once the scale-out tween ends.
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
        }
        else if (RT == btn1)
            GameManager.GetInstance().BuyProduct("siji_gold");
        else if (RT == btn2)
            GameManager.GetInstance().BuyProduct("siji_meigui1");
        else if (RT == btn3)
            GameManager.GetInstance().BuyProduct("siji_meigui999");
    }

    void Update()
    {
        
    }
}
