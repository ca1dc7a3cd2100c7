using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Choice panel: one copy of the hidden "root/item" per entry, named by its index; a click closes
/// the panel and calls back with that index.
/// </summary>
public class readSeleInfoPanel : MonoBehaviour
{
    public delegate void seleOverCallback(int index);

    private seleOverCallback callBack;
    private Transform root;
    private Transform itemTemp;

    void Awake()
    {
        root = transform.Find("root");
        itemTemp = root.Find("item");
    }

    public void showTalk(int id, seleOverCallback CB)
    {
        callBack = CB;
        ArrayList seleList = seleInfos.getTalkList(id);
        // A missing sheet row has no choices to offer: the panel closes without a callback.
        if (seleList == null)
        {
            Destroy(gameObject);
            return;
        }
        for (int i = 0; i < seleList.Count; i++)
        {
            Transform sele = Instantiate(itemTemp);
            sele.SetParent(root, false);
            sele.name = i + string.Empty;
            sele.Find("Text").GetComponent<Text>().text = (string)seleList[i];
            sele.gameObject.SetActive(true);
            NewEventInterface.AddOnEvent(sele, Click);
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Destroy(gameObject);
        if (callBack != null)
        {
            callBack(int.Parse(tr.name));
        }
    }
}
