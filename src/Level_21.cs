/*
 * Sets up a level where the hat item is used on Playmm and a Level_21Play panel holds the puzzle.
 * Open hands this level to the panel, which calls back Reach once the puzzle is solved.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level_21 : LevelFrame
{
    /// <summary>
    /// 帽子按钮
    /// </summary>
	public GameObject maoZiBtn;

    /// <summary>
    /// 挂画
    /// </summary>
	public GameObject guaHua;

    /// <summary>
    /// momey
    /// </summary>
    public GameObject momeyBtn;

    /// <summary>
    /// 播放器
    /// </summary>
    public Level_21Play play;

    public override void Init() {
        base.Init();
        UGUIEventListener.Get(maoZiBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(maoZiBtn,new List<string>() { "Playmm"},UseGoods,AudioManager.AudioSoundType.delete);
        };
    }

    public override void Open() {
        base.Open();
        play.Open(this);
    }

    /// <summary>
    /// Slides guaHua 100 local units right while a sound plays. Only when that move ends does the
    /// momey button get its click handler, which hides the button and the panel and wins the level.
    /// </summary>
    public void Reach() {
        CommonAnimation com = guaHua.GetCom<CommonAnimation>();
        com.point = true;
        com.pointList.Clear();
        com.pointList.Add(com.transform.localPosition);
        com.pointList.Add(new Vector3(com.transform.localPosition.x + 100, com.transform.localPosition.y));
        com.pointEndAction = () => {
            UGUIEventListener.Get(momeyBtn).onClick = (GameObject go) => {
                momeyBtn.SetActive(false);
                play.gameObject.SetActive(false);
                OverFrame(true, "sw-ma",1.5f);
            };
        };
        com.Play();
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yikai);
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack) {
        if (goodsName == maoZiBtn.name) {
            callBack();
            play.ShowHat();
        }
    }
}
