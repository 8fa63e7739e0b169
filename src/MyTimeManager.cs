/*
 * Ticks every registered MyTime once per Unity frame from one shared static list.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyTimeManager : MonoBehaviour {

    static List<MyTime> timers = new List<MyTime>();

    public static void AddTimer(MyTime timer) {
        timers.Add(timer);
    }

    public static void RemoveTimer(MyTime timer) {
        timers.Remove(timer);
    }

    void Update() {
        // A snapshot lets timers end or start inside callbacks without changing the collection
        // being enumerated.
        foreach (var timer in timers.ToArray())
        {
            timer.Update();
        }
    }
}
