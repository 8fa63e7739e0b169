/*
 * Slides a Selectable sideways by moveNum on each click, alternating direction, using a 0.2-second
 * point animation. Clicks are ignored until the current move finishes. When loop is off, finished
 * moves are counted, and after needNum+1 of them the click handler is removed and endAction runs.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PointButton : Selectable
{
    public bool loop;//是否是循环
    public bool isRight;//默认向右运动
    public float moveNum;
    public int needNum;//循环几次结束
    public UnityAction endAction;//结束之后的回调
    public AudioManager.AudioSoundType audioSound;
    private int curNum;
    private bool isInput = true;

    protected override void Start()
    {
        base.Start();
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick += delegate (GameObject g)
        {
            if (isInput)
            {
                // Input stays blocked until pointEndAction sets isInput back to true, so a new
                // move cannot start while one is running.
                isInput = false;
                isRight = !isRight;
                AudioManager.Instance.PlaySound(audioSound, false);
                MoveTo();
            }
        };
    }

    /// <summary>
    /// 移动到某个点
    /// </summary>
    private void MoveTo()
    {
        CommonAnimation com = GameTool.GetCom<CommonAnimation>(this.gameObject);
        com.time = 0.2f;
        com.pointList.Clear();
        com.pointList.Add(this.transform.localPosition);
        // The target keeps y and sets z to 0. When isRight is true, moveNum is subtracted from x,
        // otherwise it is added; for example, x=100 with moveNum=50 and isRight true gives x=50.
        com.pointList.Add(new Vector3(this.transform.localPosition.x + (isRight ? -moveNum : moveNum), this.transform.localPosition.y, 0));
        com.pointEndAction = delegate ()
        {
            isInput = true;
            if (!loop)
            {
                // curNum starts at 0 and counts finished moves, so with needNum 2 the handler is
                // removed after the third move.
                if (curNum == needNum)
                {
                    //不再响应事件
                    UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick = null;
                    if (endAction != null)
                    {
                        endAction();
                    }
                }
                else
                {
                    curNum++;
                }
            }
        };
        com.point = true;
        com.Play();
    }

    /// <summary>
    /// 记录上一次的设置
    /// </summary>
    /// <param name="isTrue"></param>
    public void SetValue(bool isTrue)
    {
        // Only the direction is set here; no move happens, curNum is unchanged, and endAction runs
        // at once.
        isRight = isTrue;
        if (endAction != null)
        {
            endAction();
        }
    }
}
