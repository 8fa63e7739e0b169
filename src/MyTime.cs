/*
 * A frame-driven timer ticked by MyTimeManager. Start stamps Time.time and registers the timer.
 * Each tick adds deltaTime to CurTime until it passes EndTime. The timer then loops by pushing
 * EndTime out one Duration, or ends and unregisters. While paused, EndTime moves forward with
 * CurTime, so paused time does not count.
 */
using System;
using UnityEngine;

public class MyTime {
    public MyTime(float duration, bool loop = false) {
        Duration = duration;
        IsLoop = loop;
    }

    public float StartTime { get; private set; }

    public float Duration { get; private set; }

    public float EndTime { get; private set; }

    public float CurTime { get; private set; }

    public int StartCount { get; private set; }

    public int FinishCount { get; private set; }

    public bool IsStart { get; private set; }

    public bool IsPause { get; private set; }

    public bool IsLoop { get; private set; }

    public Action OnStart { get; set; }

    public Action OnUpdate { get; set; }

    public Action OnEnd { get; set; }

    public Action OnLoop { get; set; }

    public Action OnPause { get; set; }

    public Action OnContinue { get; set; }

    public Action OnCancel { get; set; }
    public float Ratio {
        get {
            if (!IsStart) return 0;
            else {
                // Duration 2 started at 10: at CurTime 10.5, EndTime is 12 and the ratio is 1 -
                // 1.5/2 = 0.25. It holds steady while paused.
                return 1 - (EndTime - CurTime) / Duration;
            }
        }
    }

    public void Start() {
        IsStart = true;
        StartTime = Time.time;
        CurTime = StartTime;
        EndTime = StartTime + Duration;
        // Starting a timer that is already running adds it to the list again, so it would be
        // ticked twice per frame.
        MyTimeManager.AddTimer(this);
        StartCount++;
        if (OnStart != null)
            OnStart();
    }

    public void Update() {
        if (!IsStart) return;
        CurTime += Time.deltaTime;
        if (IsPause) {
            EndTime += Time.deltaTime;
        }
        // OnUpdate still fires while paused; only the end point moves.
        if (CurTime > EndTime) {
            if (IsLoop) {
                Loop();
            } else {
                End();
            }

        } else {
            if (OnUpdate != null)
                OnUpdate();
        }
    }

    private void End() {
        IsStart = false;
        FinishCount++;
        if (OnEnd != null)
            OnEnd();
        // OnEnd runs before removal, so the callback can still see the timer registered.
        MyTimeManager.RemoveTimer(this);
    }

    private void Loop() {
        EndTime += Duration;
        if (OnLoop != null)
            OnLoop();

    }

    public void Cancel() {
        // Unlike End, this leaves the timer in the manager's list, where Update returns at once,
        // and FinishCount is not changed.
        IsStart = false;
        if (OnCancel != null)
            OnCancel();
    }

    public void Reset() {
        // No AddTimer, StartCount or OnStart here, so it only restarts the window of a timer still
        // in the list.
        IsStart = true;
        IsPause = false;
        StartTime = Time.time;
        CurTime = StartTime;
        EndTime = StartTime + Duration;

    }

    public void Pause() {
        IsPause = true;
        if (OnPause != null)
            OnPause();
    }

    public void Continue() {
        IsPause = false;
        if (OnContinue != null)
            OnContinue();
    }
}
