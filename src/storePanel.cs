/*
 * Store popup with five action buttons and a close button, all routed to onClick. On wake it
 * scales its root in, shows the ad-removal price from PurchaseManager only when
 * GameManager.storeInitOk is set, leaves the other price labels empty, and fills three detail
 * texts from langChange. The first two buttons both call buyHelp and the third calls buyAllHelp.
 * The restore button shows the waiting view with 30 and then calls PurchaseManager.Restore.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class storePanel : MonoBehaviour
{
    private Transform btn1;
    private Transform btn2;
    private Transform btn3;
    private Transform close_btn1;
    private Transform root;
    private Transform deleAD_Btn;
    private Transform ReStore_btn;

    private Text priceText1;
    private Text priceText2;
    private Text priceText3;
    private Text priceText4;

    private Text detil1;
    private Text detil2;
    private Text detil3;
    private string appl;
    private bool isClick;
    private void Awake()
    {
        btn1 = transform.Find("root/curLevel_btn");
        btn2 = transform.Find("root/allLevel_btn");
        btn3 = transform.Find("root/all_tipBuy");
        root = transform.Find("root");
        deleAD_Btn = root.Find("delead_btn");
        ReStore_btn = root.Find("ReStore_btn");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        priceText1 = transform.Find("root/curLevel_btn/Text").GetComponent<Text>();
        priceText2 = transform.Find("root/allLevel_btn/Text").GetComponent<Text>();
        priceText3 = transform.Find("root/priceAD").GetComponent<Text>();
        priceText4 = transform.Find("root/all_tipBuy/Text").GetComponent<Text>();

        detil1 = transform.Find("root/detil1").GetComponent<Text>();
        detil2 = transform.Find("root/detil_curLevel").GetComponent<Text>();
        detil3 = transform.Find("root/detil2").GetComponent<Text>();

        EventInterface.AddOnEvent(btn1.gameObject, gameObject, "onClick", "onClick");	
        EventInterface.AddOnEvent(btn2.gameObject,gameObject,"onClick","onClick");
        EventInterface.AddOnEvent(btn3.gameObject,gameObject,"onClick","onClick");
        EventInterface.AddOnEvent(close_btn1.gameObject,gameObject,"onClick","onClick");
        EventInterface.AddOnEvent(deleAD_Btn.gameObject,gameObject,"onClick","onClick");
        EventInterface.AddOnEvent(ReStore_btn.gameObject,gameObject,"onClick","onClick");

        PurchaseManager pm = null;

        string p1 = string.Empty;
        string p2 = string.Empty;
        string p3 = string.Empty;
        string rest = string.Empty;

        // PurchaseManager is used only after the store is initialised; otherwise the ad price
        // label stays empty.
        if (GameManager.storeInitOk)
        {
            pm = PurchaseManager.GetInstance();
            p3 = pm.GetPrice("siji_ads");
        }
            
        priceText1.text = p2;
        priceText2.text = p1;
        priceText3.text = p3;
        priceText4.text = rest;

        detil1.text = langChange.GetstoreDetil1();
        detil2.text = langChange.GetstoreDetil_curLevel();
        detil3.text = langChange.GetstoreDetil2();
    }

    public void onClick(GameObject go)
    {
        if (isClick)
            return;
        Transform RT = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Any button, including a purchase, starts closing the panel and blocks further clicks.
        // The matching action still runs later in this same call, while the scale-out plays.
        isClick = true;
        // Destroy is attached to OnKill, so the object goes away only once the tween ends.
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject);});
        if (RT == btn1)
        {
           GameManager.GetInstance().buyHelp();
        }
        else if (RT == btn2)
        {
            GameManager.GetInstance().buyHelp();

        }else if (RT == btn3)
            GameManager.GetInstance().buyAllHelp();
        else if (RT == deleAD_Btn)
        {
            // BuyAD is called on the GameManager type itself, not through GetInstance.
            GameManager.BuyAD();
        }
        else if (RT == ReStore_btn)
        {
            GameManager.GetInstance().showWaiting(30);
            PurchaseManager.GetInstance().Restore();
        }
    }

    void Update()
    {
        
    }
}
