/*
 * A Task that calls its callback start seconds after construction, then every interval seconds if
 * interval is positive, and otherwise stops after the first call.
 */
using UnityEngine;



public class Timer : Task
{
    public delegate void TimerCallback(int timerID, object userData);

    public Timer(float start, float interval, TimerCallback function, object userdata)
    {
        _start = start;
        _interval = interval;
        _callback = function;
        _userdata = userdata;
        _next = Time.time + _start;
    }

    protected override void onUpdate()
    {
        if (_next > Time.time)
        {
            return;
        }
        _callback(id, _userdata);

        if (_interval > 0)
        {
            // Stepping from the previous due time avoids drift; for example, start 2 and interval
            // 1 created at t=10 fires at 12, 13 and 14.
            _next += _interval;
        }
        else
        {
            stop();
        }
    }

    private float _start = 0;
    private float _interval = 0;
    private TimerCallback _callback;
    private object _userdata;
    private float _next;
}
