/*
 * Checks timerManager in game time. A one-shot timer passes its user object to its callback, a
 * repeating timer fires after its first delay and then at each interval, and a cancelled timer
 * never fires. addTimer returns positive ids that grow with each call.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TimerTests
{
    static readonly List<string> fired = new List<string>();
    /// <summary>
    /// Static so that the repeating callback can cancel its own timer by id.
    /// </summary>
    static int repeatId;

    [Fact]
    public void TimersFireOnceRepeatAndCancelInGameTime() => Play.Run(() =>
    {
        Play.Start();
        timerManager timers = timerManager.GetInstance();
        timers.addTimer(0.5f, (id, o) => fired.Add("once " + o), "x");
        // It fires at 0.2 s, then every 0.5 s, at 0.7 s and 1.2 s. The third firing cancels it and
        // adds a zero-delay timer, which fires afterwards.
        repeatId = timers.addTimer(0.2f, 0.5f, (id, o) =>
        {
            fired.Add("repeat");
            // A callback may add and cancel timers while they run.
            if (fired.FindAll(f => f == "repeat").Count == 3)
            {
                timerManager.GetInstance().cancelTimer(repeatId);
                timerManager.GetInstance().addTimer(0f, (i, p) => fired.Add("added"));
            }
        });
        int cancelled = timers.addTimer(0.3f, (id, o) => fired.Add("cancelled"));
        Assert.True(cancelled > repeatId && repeatId > 0);
        timers.cancelTimer(cancelled);
        // At 0.45 s only the repeat has fired, and the 0.3 s timer, cancelled before it was due,
        // never fires.
        Host.Wait(0.45f);
        Assert.Equal(new[] { "repeat" }, fired);
        Host.Wait(0.1f);
        Assert.Equal(new[] { "repeat", "once x" }, fired);
        Host.Wait(3f);
        Assert.Equal(new[] { "repeat", "once x", "repeat", "repeat", "added" }, fired);
        Assert.Empty(Host.Errors);
    });
}
