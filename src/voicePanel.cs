/*
 * Volume settings popup with music and effect sliders. On wake it sets uiManager.isShowUI when a
 * uiManager instance exists, scales the root in, loads each slider from audioManager, and hooks
 * the sliders and the close button. A slider change writes its value back to audioManager and
 * animates the matching fill image. Destroying the panel clears isShowUI again.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class voicePanel : MonoBehaviour
{
    private Transform close_btn1;
    private Transform root;

    private Transform slider_mainVoice;
    private Transform effect_voice;

    private Slider slider; 
    private Slider slider2;

    private RectTransform value1;
    private RectTransform value2;

    /// <summary>
    /// Starting width and x position of voice1, captured in Awake. Both fill images use them along
    /// with the fixed AnchorWidth of 118.
    /// </summary>
    float sizeDZX;
    float AnchorPosX;
    float AnchorWidth;

    void Awake()
    {
        if (uiManager.instance != null)
        {
            uiManager.isShowUI = true;
        }


        root = transform.Find("root");

        slider = root.Find("mainVoice").GetComponent<Slider>();
        slider2 = root.Find("effectVoice").GetComponent<Slider>();

        value1 = root.Find("voice1").GetComponent<RectTransform>();
        value2 = root.Find("voice2").GetComponent<RectTransform>();

        sizeDZX = value1.sizeDelta.x;
        AnchorWidth = 118;
        AnchorPosX = value1.anchoredPosition.x;


        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        slider_mainVoice = transform.Find("root/mainVoice");
        effect_voice = transform.Find("root/effectVoice");

        slider_mainVoice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(true);
        effect_voice.gameObject.GetComponent<Slider>().value = audioManager.GetInstance().GetVolume(false);

        EventInterface.AddOnEvent(close_btn1.gameObject,gameObject,"onClick","onClick");
        EventInterface.AddOnEvent(slider_mainVoice.gameObject, gameObject, "onSliderChang", "onSliderChang");
        EventInterface.AddOnEvent(effect_voice.gameObject, gameObject, "onSliderChang", "onSliderChang");
    }

    public void onClick(GameObject go)
    {
        Transform RT = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (RT == close_btn1)
        {
            // Destroy is attached to OnKill, so the panel is removed once the 0.3-second scale-out
            // ends.
            root.DOScale(new Vector3(0, 0, 0), 0.3f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });

        }
    }

    public void onSliderChang(GameObject go)
    {
        Transform RT = go.transform;
        // The sending transform picks the channel: true goes with mainVoice and false with
        // effectVoice in the audioManager calls.
        if (RT == slider_mainVoice)
        {
            float v =  slider_mainVoice.gameObject.GetComponent<Slider>().value;
            audioManager.GetInstance().SetVolume(v,true);
            changeValue();
        }else if(RT == effect_voice){
            float v = effect_voice.gameObject.GetComponent<Slider>().value;
            audioManager.GetInstance().SetVolume(v,false);
            changeValue2();
        }
    }



    public void changeValue()
    {
        // The fill shrinks as the value grows and slides right by up to AnchorWidth. Example:
        // width 200, x 10 and value 0.25 give width 150 and x 39.5.
        float sizeX = sizeDZX - sizeDZX * slider.value;
        float AnchorPosX1 = AnchorPosX + AnchorWidth * slider.value;
        value1.DOSizeDelta(new Vector2(sizeX, value1.sizeDelta.y), 0.1f);
        value1.DOAnchorPosX(AnchorPosX1, 0.1f);
    }

    public void changeValue2()
    {
        // voice2 reuses the starting width and x captured from voice1, so both images rely on the
        // same layout.
        float sizeX = sizeDZX - sizeDZX * slider2.value;
        float AnchorPosX1 = AnchorPosX + AnchorWidth * slider2.value;
        value2.DOSizeDelta(new Vector2(sizeX, value2.sizeDelta.y), 0.1f);
        value2.DOAnchorPosX(AnchorPosX1, 0.1f);
    }

    private void OnDestroy()
    {
        if (uiManager.instance != null)
        {
            uiManager.isShowUI = false;
        }
    }
}
