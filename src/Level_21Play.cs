/*
 * Keeps a two-counter picture puzzle: the up and down buttons advance counters whose pair selects
 * the displayed sprite. The hat from Level_21 is the second win condition.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_21Play : MonoBehaviour
{
    /// <summary>
    /// 播放
    /// </summary>
    public Image play;

    /// <summary>
    /// 帽子
    /// </summary>
    public GameObject hat;

    /// <summary>
    /// 上按鈕
    /// </summary>
    public GameObject upBtn;

    /// <summary>
    /// 下按钮
    /// </summary>
    public GameObject downBtn;

    private int up;
    private int down;
    private Level_21 level;

    public void Open(Level_21 lv) {
        level = lv;
        UGUIEventListener.Get(upBtn).onClick = (GameObject go) => {
            Reach(up + 1,down);
        };

        UGUIEventListener.Get(downBtn).onClick = (GameObject go) => {
            Reach(up, down + 1);
        };
        // Open resets the state to 1_0. The click lambdas read the fields at click time, so
        // setting them after registration still works.
        up = 1;
        down = 0;
    }

    public void ShowHat() {
        hat.SetActive(true);
        Reach(up,down);
    }

    /// <summary>
    /// up wraps after 2 and down after 1. For example, from 1_0 two up clicks give 2_0, then 0_0,
    /// and one down click gives 0_1.
    /// </summary>
    private void Reach( int _up,int _down) {
        if (_up > 2) {
            _up = 0;
        }

        if (_down > 1) {
            _down = 0;
        }

        up = _up;
        down = _down;
        GameTool.SetImageSprite(play, UtilPath.com + up + "_" + down, false);
        // Only state 0_1 with the hat shown wins, and the buttons stop after it.
        if (up == 0 && down == 1 && hat.activeSelf) {
            UGUIEventListener.Get(upBtn).onClick = null;
            UGUIEventListener.Get(downBtn).onClick = null;
            level.Reach();
        }
    }
}
