/*
 * Holds the left and right arrows that scroll the current level's background. Open wires the
 * arrows, and ShowHide toggles the whole panel from the level's isMove flag.
 */
using UnityEngine;

public class MenuMovePanel : MonoBehaviour
{
    public GameObject leftBtn;
    public GameObject rightBtn;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Open()
    {
        // The handlers look up the current frame at click time, so they follow level changes
        // without being registered again.
        UGUIEventListener.Get(leftBtn).onClick = (go) =>
        {
            //左移动
            FrameManager.Instance.CurrentFrame.MoveBg(true);
        };

        UGUIEventListener.Get(rightBtn).onClick = (go) =>
        {
            //右移动
            FrameManager.Instance.CurrentFrame.MoveBg(false);
        };
    }
    /// <summary>
    /// 显示隐藏
    /// </summary>
    /// <param name="showHide">布尔</param>
    public void ShowHide(bool showHide)
    {
        gameObject.SetActive(showHide);
    }
}
