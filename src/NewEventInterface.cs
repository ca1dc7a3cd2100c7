using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click listener on an object: one callback per event name, each called with the clicked transform.
/// </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler
{
    public delegate void callBC(Transform tr);

    private Dictionary<string, callBC> events = new Dictionary<string, callBC>();

    public static void AddOnEvent(Transform tr, callBC cb, string eventName = "onClick")
    {
        // Callers wire every button they might have (scenePanel_common: btn_1..btn_21); a missing
        // one is skipped.
        if (tr == null)
        {
            return;
        }
        NewEventInterface ei = tr.GetComponent<NewEventInterface>();
        if (ei == null)
        {
            ei = tr.gameObject.AddComponent<NewEventInterface>();
        }
        ei.events[eventName] = cb;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // "onClick" and "ButtononClick" are both a click.
        if (events.ContainsKey("onClick"))
        {
            events["onClick"](transform);
        }
        if (events.ContainsKey("ButtononClick"))
        {
            events["ButtononClick"](transform);
        }
    }
}
