using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel history of a game scene. It lives in the scene, so each scene starts with an empty history.
/// </summary>
public class PanelManager : MonoBehaviour
{
    private static PanelManager instance;

    //加载过的界面，按名字
    private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
    //打开的界面，最后一个在最上面
    private List<GameObject> history = new List<GameObject>();

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("PanelManager");
            instance = go.AddComponent(typeof(PanelManager)) as PanelManager;
        }
        return instance;
    }

    //加载并显示一个界面
    public object Load(string path, string panelName, bool heidLastPanel)
    {
        Transform panelRoot = GameObject.Find("Canvas_scene/PanelRoot").transform;
        GameObject last = history.Count > 0 ? history[history.Count - 1] : null;
        GameObject panel = GetPanel(panelName);
        if (panel != null)
        {
            // A panel that closed itself may sit elsewhere; it is put back and enabled again so
            // its OnEnable restores it.
            history.Remove(panel);
            panel.transform.SetParent(panelRoot, false);
            panel.SetActive(false);
        }
        else
        {
            GameObject prefab = Resources.Load(path + panelName) as GameObject;
            if (prefab == null)
            {
                Debug.Log("没有找到界面 " + path + panelName);
                return null;
            }
            // The copy starts inactive, so it wakes only once it is in the history.
            prefab.SetActive(false);
            panel = Instantiate(prefab, panelRoot);
            prefab.SetActive(true);
            panel.name = panelName;
            panels[panelName] = panel;
        }
        if (heidLastPanel && last != null && last != panel)
        {
            last.SetActive(false);
        }
        history.Add(panel);
        panel.SetActive(true);
        return panel;
    }

    //返回上一个界面
    public void lastPanel(bool showInit = false, bool dele = false)
    {
        if (history.Count < 2)
        {
            return;
        }
        heidPanel(dele);
        GameObject panel = history[history.Count - 1];
        if (showInit)
        {
            panel.SetActive(false);
        }
        panel.SetActive(true);
    }

    public void heidPanel(bool dele = false)
    {
        GameObject panel = history[history.Count - 1];
        history.RemoveAt(history.Count - 1);
        if (dele)
        {
            Destroy(panel);
        }
        else
        {
            panel.SetActive(false);
        }
    }

    public GameObject GetPanel(string name)
    {
        GameObject panel;
        panels.TryGetValue(name, out panel);
        return panel;
    }

    /// <summary>
    /// The panel below the one holding tr.
    /// </summary>
    public GameObject GetCallPanel(Transform tr)
    {
        for (Transform t = tr; t != null; t = t.parent)
        {
            int index = history.IndexOf(t.gameObject);
            if (index >= 0)
            {
                return index > 0 ? history[index - 1] : null;
            }
        }
        return null;
    }

    //加载其他界面（不进历史）
    public object LoadOther(string path, Transform parent)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            Debug.Log("没有找到界面 " + path);
            return null;
        }
        return Instantiate(prefab, parent);
    }

    public void closeWaiting()
    {
        GameManager.GetInstance().closeWaiting_();
    }
}
