/*
 * Base behaviour for level screens. Init hides the end-of-level mask and, for panning levels,
 * finds the "Bg" child. OverFrame blocks input, clears pending timeouts and plays the win or lose
 * sound. After the optional win or lose play finishes and a further delay, it opens OverNode.
 * MoveBg steps the background through the x positions in moveList and toggles the menu's arrow
 * buttons. Closing clears timeouts and the current node.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelFrame : Frame {
    public GameObject maskGo;
    public WinPlay winPlay;
    public LosePlay losePlay;
    public bool isMove = false;
    public List<int> moveList;
    private int curIndex = 0;
    private Transform bg;
    protected internal bool isPass = false;

    public override void Init() { //场景初始化  物体位置要注意零点 两边方位是否正确  canvas坐标位置
        base.Init();
        if (isMove) {
            bg = transform.Find("Bg");
        }
        maskGo.SetActive(false);
    }
    public override void Open() {
        base.Open();
        curIndex = 0;
        // curIndex becomes -1, is clamped to 0, and the left arrow is hidden, so the view starts
        // at moveList[0].
        MoveBg(true);
        AudioManager.Instance.ResumeAllSound();
    }
    public virtual void ResetFrame() {
        SetTimeout.RemoveAll();
        NodeManager.CloseTargetNode(NodeManager.currentNodeName);
    }
    public void OverFrame(bool pass, string spr = "sw-ma", float time = 1.5f, int loseNum = 0) {
        GameController.instance.isInput = false;
        isPass = pass;
        maskGo.SetActive(true);
        SetTimeout.RemoveAll();
        // The callback reads isPass when it runs, which is after winPlay or losePlay fires, or at
        // once if there is none. It then waits time seconds before opening OverNode.
        CallBack cb = delegate {
            SetTimeout.add(time, delegate {
                NodeManager.OpenNode<OverNode>().SetLevel(isPass, spr);
            });
        };
        if (pass) {
            if (winPlay != null) {
                winPlay.AddEvent(cb);
            } else {
                cb();
            }
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.UIchenggong);
        } else {
            if (losePlay != null) {
                losePlay.AddEvent(cb);
            } else {
                cb();
            }
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.UIshibai);
        }
    }
    public virtual void MoveBg(bool isLeft) {

        if (isMove) {
            // With moveList [0,-800,-1600], two right moves go 0→1, with both arrows shown, then
            // 1→2, where the index is clamped and the right arrow is hidden. An empty moveList
            // leaves the index at -1, and moveList[-1] throws.
            curIndex += isLeft ? -1 : 1;
            MenuFrame.Instance.moveBtnPanel.leftBtn.SetActive(true);
            MenuFrame.Instance.moveBtnPanel.rightBtn.SetActive(true);
            if (curIndex <= 0) {
                curIndex = 0;
                MenuFrame.Instance.moveBtnPanel.leftBtn.SetActive(false);
            }
            if (curIndex >= moveList.Count - 1) {
                curIndex = moveList.Count - 1;
                MenuFrame.Instance.moveBtnPanel.rightBtn.SetActive(false);
            }
            CommonAnimation ca = bg.gameObject.GetCom<CommonAnimation>();
            ca.time = 0.2f;
            ca.point = true;
            ca.pointList.Clear();
            ca.pointList.Add(bg.localPosition);
            // The background tweens over 0.2 s from its current position to the target x, keeping
            // its y.
            ca.pointList.Add(new Vector3(moveList[curIndex], bg.localPosition.y));
            ca.Play();
        }
    }
    public override void Close() {
        base.Close();
        ResetFrame();
    }
    public int GetLevel() {
        string s = gameObject.name;

        // "Level_12": IndexOf gives 5, the substring from 6 is "12", and the result is 12. With no
        // underscore, the whole name is parsed, and non-digits throw FormatException.
        int num = s.IndexOf("_") + 1;
        s = s.Substring(num, s.Length - num);
        return int.Parse(s);
    }
}
