/*
 * Lazily creates a single persistent timerManager whose FixedUpdate advances every Task. Its
 * overloads build and start Timer objects and return the id from start, which cancelTimer takes.
 */
using UnityEngine;

public class timerManager : MonoBehaviour
{
    private static timerManager instance;
    void Awake()
    {

    }

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("timerManager");
            instance = obj.AddComponent(typeof(timerManager)) as timerManager;
            // DontDestroyOnLoad keeps the timers running across scene loads.
            DontDestroyOnLoad(obj);
        }
        return instance;
    }

    public int addTimer(float start, float interval, Timer.TimerCallback function, object userdata)
    {
        Timer t = new Timer(start, interval, function, userdata);
        return t.start();
    }

    public int addTimer(float start, float interval, Timer.TimerCallback function)
    {
        Timer t = new Timer(start, interval, function, null);
        return t.start();
    }

    /// <summary>
    /// Overloads without an interval pass 0, which gives one-shot timers that stop after their
    /// first call.
    /// </summary>
    public int addTimer(float start, Timer.TimerCallback function)
    {
        Timer t = new Timer(start, 0, function, null);
        return t.start();
    }

    public int addTimer(float start, Timer.TimerCallback function, object userdata)
    {
        Timer t = new Timer(start, 0, function, userdata);
        return t.start();
    }

    public void cancelTimer(int timerID)
    {
        Task.remove(timerID);
    }

    void FixedUpdate()
    {
        Task.updateAll();
    }

}
