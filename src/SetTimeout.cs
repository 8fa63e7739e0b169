using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delayed and repeating callbacks on MyTime. The timers tick through one MyTimeManager, created
/// in the scene on first use (and again if it was destroyed).
/// </summary>
public class SetTimeout {
    private static MyTimeManager manager;
    private static List<MyTime> timers = new List<MyTime>();

    /// <summary>
    /// Calls callBack after seconds; with once false it calls it again every seconds until
    /// RemoveAll.
    /// </summary>
    public static void add(float seconds, CallBack callBack, bool once = true) {
        if (manager == null) {
            // Timers of a destroyed manager belong to a scene that is gone.
            RemoveAll();
            manager = new GameObject("MyTimeManager").AddComponent<MyTimeManager>();
        }
        MyTime timer = new MyTime(seconds, !once);
        if (once) {
            timer.OnEnd = () => {
                timers.Remove(timer);
                callBack();
            };
        } else {
            // Reset before the call, so a RemoveAll inside callBack stays cancelled.
            timer.OnLoop = () => {
                timer.Reset();
                callBack();
            };
        }
        timers.Add(timer);
        timer.Start();
    }

    /// <summary>
    /// Cancels every pending timer added here.
    /// </summary>
    public static void RemoveAll() {
        foreach (MyTime timer in timers) {
            timer.Cancel();
            MyTimeManager.RemoveTimer(timer);
        }
        timers.Clear();
    }
}
