using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens its own object over time seconds: each channel set true goes through its list (n values
/// are n-1 equal steps) and then calls its end action once. Plays on enable and on Play().
/// </summary>
public class CommonAnimation : MonoBehaviour {
    public float time = 1f;

    public bool point;
    public bool angle;
    public bool alpha;
    public bool size;

    public List<Vector3> pointList = new List<Vector3>();
    public List<Vector3> angleList = new List<Vector3>();
    public List<float> alphaList = new List<float>();
    public List<Vector3> sizeList = new List<Vector3>();

    public CallBack pointEndAction;
    public CallBack angleEndAction;
    public CallBack alphaEndAction;
    public CallBack sizeEndAction;

    private float curTime;
    private bool pointPlaying;
    private bool anglePlaying;
    private bool alphaPlaying;
    private bool sizePlaying;
    private CanvasGroup canvasGroup;

    void OnEnable() {
        Play();
    }

    /// <summary>
    /// Restarts every channel that is set, from the first value of its list.
    /// </summary>
    public void Play() {
        curTime = 0;
        pointPlaying = point && pointList.Count > 0;
        anglePlaying = angle && angleList.Count > 0;
        alphaPlaying = alpha && alphaList.Count > 0;
        sizePlaying = size && sizeList.Count > 0;
        if (alphaPlaying && canvasGroup == null) {
            canvasGroup = gameObject.GetCom<CanvasGroup>();
        }
        Sample(0);
    }

    /// <summary>
    /// Stops where it is, without the end actions.
    /// </summary>
    public void OverAnim() {
        pointPlaying = false;
        anglePlaying = false;
        alphaPlaying = false;
        sizePlaying = false;
    }

    void Update() {
        if (!pointPlaying && !anglePlaying && !alphaPlaying && !sizePlaying) return;
        curTime += Time.deltaTime;
        float t = time > 0 ? Mathf.Clamp01(curTime / time) : 1;
        Sample(t);
        if (t < 1) return;
        // The state is finished before the end actions run, so one of them may Play() again.
        bool pointEnd = pointPlaying;
        bool angleEnd = anglePlaying;
        bool alphaEnd = alphaPlaying;
        bool sizeEnd = sizePlaying;
        OverAnim();
        if (pointEnd && pointEndAction != null)
            pointEndAction();
        if (angleEnd && angleEndAction != null)
            angleEndAction();
        if (alphaEnd && alphaEndAction != null)
            alphaEndAction();
        if (sizeEnd && sizeEndAction != null)
            sizeEndAction();
    }

    private void Sample(float t) {
        if (pointPlaying)
            transform.localPosition = Lerp(pointList, t);
        if (anglePlaying)
            transform.localEulerAngles = Lerp(angleList, t);
        if (alphaPlaying)
            canvasGroup.alpha = Lerp(alphaList, t);
        if (sizePlaying)
            transform.localScale = Lerp(sizeList, t);
    }

    // t from 0 to 1 over the whole list: with 3 values, 0.5 is the second one.
    private static Vector3 Lerp(List<Vector3> list, float t) {
        int i;
        float k = Step(list.Count, t, out i);
        return list.Count == 1 ? list[0] : Vector3.Lerp(list[i], list[i + 1], k);
    }

    private static float Lerp(List<float> list, float t) {
        int i;
        float k = Step(list.Count, t, out i);
        return list.Count == 1 ? list[0] : Mathf.Lerp(list[i], list[i + 1], k);
    }

    private static float Step(int count, float t, out int index) {
        float f = t * (count - 1);
        index = Mathf.Max(0, Mathf.Min((int)f, count - 2));
        return f - index;
    }
}
