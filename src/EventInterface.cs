/*
 * AddOnEvent is the only entry. For "onSliderChang" it adds a closure to the Slider's
 * onValueChanged that ignores the new value. For any other name it reuses or adds an
 * EventInterface on target and stores receiver and method, which OnPointerClick then uses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Calls receiver.SendMessage(method, target) on a click of target ("onClick") or when target's
/// slider changes ("onSliderChang").
/// </summary>
public class EventInterface : MonoBehaviour, IPointerClickHandler
{
    private GameObject receiver;
    private string method;

    public static void AddOnEvent(GameObject target, GameObject receiver, string method, string eventName)
    {
        if (eventName == "onSliderChang")
        {
            target.GetComponent<Slider>().onValueChanged.AddListener(delegate (float value) { receiver.SendMessage(method, target); });
            return;
        }
        // One component is reused per target, so a later call for the same target replaces the
        // earlier receiver and method instead of adding a second pair.
        EventInterface ei = target.GetComponent<EventInterface>();
        if (ei == null)
        {
            ei = target.AddComponent<EventInterface>();
        }
        ei.receiver = receiver;
        ei.method = method;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        receiver.SendMessage(method, gameObject);
    }
}
