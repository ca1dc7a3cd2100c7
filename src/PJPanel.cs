/*
 * Runs a two-choice prompt panel. Start finds the close, refuse and goto buttons under its bg
 * child, tweens bg to full scale, hooks each button's click to Click through EventInterface, and
 * fills the four texts for the system language. Click tells the buttons apart by Transform: close
 * and refuse only remove the panel, while goto removes it and then calls GameManager's goToPJ.
 * Click depends on Start having run first, because the button fields stay null until then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PJPanel : MonoBehaviour {
    Transform jujue_btn;
    Transform pj_btn;
    Transform close_btn;
    public Text tex1;
    public Text tex2;
    public Text btnText1;
    public Text btnText2;
    static Dictionary<string, int> ha;

    // Use this for initialization
    void Start () {
        // Paths are relative to this object; if a child is renamed, Find returns null and the
        // AddOnEvent calls below throw on .gameObject.
        jujue_btn = transform.Find("bg/jujue");
        pj_btn = transform.Find("bg/goto");
        close_btn = transform.Find("bg/close");

        // Tweens bg's scale to (1,1,1) over 0.5 seconds, so the panel opens from whatever scale
        // the prefab gives bg.
        transform.Find("bg").DOScale(new Vector3(1,1,1), 0.5f);

        // Each button is registered with this object and the method name "Click" as its handler.
        EventInterface.AddOnEvent(pj_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(close_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(jujue_btn.gameObject, gameObject, "Click", "onClick");

        changeText();
    }

    public void Click(GameObject go)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform target = go.transform;
        // Compares the clicked Transform with the references cached in Start; a click from any
        // other object plays the sound and does nothing else.
        if(target == close_btn || target == jujue_btn)
        {
            Destroy(gameObject);
        }else if(target == pj_btn)
        {
            // Unity's Destroy takes effect at the end of the frame, so goToPJ below still runs
            // while this panel exists.
            Destroy(gameObject);
            GameManager.GetInstance().goToPJ();
        }
    }

    void changeText()
    {
        // The SystemLanguage enum name is matched as a string, e.g.
        // SystemLanguage.ChineseSimplified gives "ChineseSimplified"; a language with no case,
        // such as Spanish, falls to default, which uses the English texts.
        string language = Application.systemLanguage.ToString();
        switch (language)
        {
            case "ChineseSimplified":
                tex1.text = "感谢您下载我们的游戏\n\n诚恳的邀请给个评价";
                tex2.text = "已评价请忽略";
                btnText1.text = "拒绝";
                btnText2.text = "评价";
                break;
            case "Korean":
                tex1.text = "우리의 게임을 다운로드 해 주셔서 감사합니다\n\n성실한 초대 평가할";
                tex2.text = "무시이 평가되었다";
                btnText1.text = "거부";
                btnText2.text = "평가";
                break;
            case "Chinese":
                tex1.text = "感谢您下载我们的游戏\n\n诚恳的邀请给个评价";
                tex2.text = "已评价请忽略";
                btnText1.text = "拒绝";
                btnText2.text = "评价";
                break;
            case "English":
                tex1.text = "Thank you for downloading our game\n\nSincere invitation to an evaluation";
                tex2.text = "Has been rated please ignore";
                btnText1.text = "Refuse";
                btnText2.text = "Evaluation";
                break;
            case "French":
                tex1.text = "Merci de télécharger nos jeux\n\nUne invitation sincère à évaluer";
                tex2.text = "Il a été évalué Ignorer";
                btnText1.text = "refuser";
                btnText2.text = "évaluer";
                break;
            case "German":
                tex1.text = "Vielen Dank für das Herunterladen unserer Spiele\n\nEine aufrichtige Einladung zu bewerten";
                tex2.text = "Es wurde Ignorieren bewertet";
                btnText1.text = "abschlagen";
                btnText2.text = "bewerten";
                break;
            case "Japanese":
                tex1.text = "私たちのゲームをダウンロードしていただき、ありがとうございます\n\n評価する誠実な招待状";
                tex2.text = "無視することが評価されました";
                btnText1.text = "断ります";
                btnText2.text = "評価します";
                break;
            case "Russian":
                tex1.text = "Благодарим Вас за загрузку наших игр\n\nИскреннее приглашение оценить";
                tex2.text = "Это было оценено Игнорируйте";
                btnText1.text = "отказываться";
                btnText2.text = "оценивать";
                break;
            case "ChineseTraditional":
                tex1.text = "感謝您下載我們的遊戲\n\n誠懇的邀請給個評價";
                tex2.text = "已評價請忽略";
                btnText1.text = "拒絕";
                btnText2.text = "評價";
                break;
            default:
                tex1.text = "Thank you for downloading our game\n\nSincere invitation to an evaluation";
                tex2.text = "Has been rated please ignore";
                btnText1.text = "Refuse";
                btnText2.text = "Evaluation";
                break;
        }
    }
}
