using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows spriteList on the Image of its object, frameTime seconds a frame. Plays on enable and on
/// Play(); a run that does not loop ends on the last frame and calls onPlayEndCall.
/// </summary>
public class SequenceAnimation : MonoBehaviour {
    public List<Sprite> spriteList = new List<Sprite>();
    public float frameTime = 0.1f;
    public bool loop;
    public CallBack onPlayEndCall;

    private Dictionary<int, CallBack> frameActions = new Dictionary<int, CallBack>();
    private Image image;
    private bool isPlaying;
    private float curTime;
    private int curFrame;

    void OnEnable() {
        Play();
    }

    public void Play() {
        isPlaying = true;
        curTime = 0;
        ShowFrame(0);
    }

    public void Stop() {
        isPlaying = false;
    }

    /// <summary>
    /// callBack runs each time frame is shown; a later call for the same frame replaces it.
    /// </summary>
    public void AddActionAtFrame(int frame, CallBack callBack) {
        frameActions[frame] = callBack;
    }

    void Update() {
        if (!isPlaying) return;
        curTime += Time.deltaTime;
        // A Play() or Stop() from a frame action ends this loop.
        while (isPlaying && curTime >= frameTime) {
            curTime -= frameTime;
            if (curFrame + 1 < spriteList.Count) {
                ShowFrame(curFrame + 1);
            } else if (loop) {
                ShowFrame(0);
            } else {
                isPlaying = false;
                if (onPlayEndCall != null)
                    onPlayEndCall();
            }
        }
    }

    private void ShowFrame(int frame) {
        curFrame = frame;
        if (image == null) {
            image = GetComponent<Image>();
        }
        if (frame < spriteList.Count) {
            image.sprite = spriteList[frame];
        }
        CallBack action;
        if (frameActions.TryGetValue(frame, out action))
            action();
    }
}
