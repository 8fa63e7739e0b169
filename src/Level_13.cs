/*
 * Runs a level in which a character walks right in 140-unit steps, and the player must fill gaps
 * by placing crates before the steps that need them end. Open starts the first step. After each
 * step, PointEnd checks whether the next crate is visible (CanvasGroup alpha 1). It then either
 * starts the next step, drops the character into the water as a failure, or ends the level as a
 * success after the fourth step. Each crate source becomes collectable only after a given step,
 * and each use fills the first still-hidden gap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level_13 : LevelFrame
{
    public GameObject muXiang0;
    public GameObject muXiang1;
    public GameObject muXiang2;
    public GameObject muXiang3;
    public GameObject momey;
    /// <summary>
    /// 妈妈gif
    /// </summary>
    public Image playmm;
    public Sprite fallSpr;
    public Sprite inWater;
    private CommonAnimation anim;

    /// <summary>
    /// Index of the step that just ended, starting at 0. Worked through: at 0 there is no check, at
    /// 1 muXiang2 must be visible, at 2 muXiang3 must be visible, and at 3 the level is won.
    /// </summary>
    private int curNum;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(muXiang0).onClick = ClickMuXiang;
        UGUIEventListener.Get(muXiang1).onClick = ClickMuXiang;
        anim = playmm.GetComponent<CommonAnimation>();

    }

    public override void Open()
    {
        base.Open();
        anim.time = 4f;
        anim.point = true;
        // Keyframes are rebuilt from the current position, so each move is relative; a step
        // starting at x=0 ends at x=140.
        anim.pointList.Clear();
        anim.pointList.Add(anim.transform.localPosition);
        anim.pointList.Add(new Vector3(anim.transform.localPosition.x + 140, anim.transform.localPosition.y));
        anim.pointEndAction = PointEnd;
        anim.Play();
    }
    /// <summary>
    /// 走动结束回调
    /// </summary>
    void PointEnd()
    {
        // At index 0 nothing is checked, so the first PointEnd always starts a second step.
        if (curNum == 1)
        {
            if (muXiang2.GetComponent<CanvasGroup>().alpha < 1)
            {
                FallIntoWater();
                return;
            }
        }
        else if (curNum == 2)
        {
            if (muXiang3.GetComponent<CanvasGroup>().alpha < 1)
            {
                FallIntoWater();
                return;
            }
        }
        else if (curNum == 3)
        {
            momey.SetActive(false);
            playmm.gameObject.SetActive(false);
            OverFrame(true, "sw-ma", 1.5f);
            return;
        }

        anim.pointList.Clear();
        anim.pointList.Add(anim.transform.localPosition);
        anim.pointList.Add(new Vector3(anim.transform.localPosition.x + 140, anim.transform.localPosition.y));
        anim.Play();
        // Incremented after the step is started, so the next PointEnd sees the following index.
        curNum++;
    }
    /// <summary>
    /// 点击木箱子
    /// </summary>
    /// <param name="go"></param>
    void ClickMuXiang(GameObject go)
    {
        if (go == muXiang0)
        {
            // muXiang0 can be picked up only after the first step has ended, and muXiang1 only
            // after the second.
            if (curNum > 0)
            {
                MenuFrame.Instance.AddGoods(go, new List<string>() { "d13-xz" }, UseGoods);
            }
        }
        else if (go == muXiang1)
        {
            if (curNum > 1)
            {
                MenuFrame.Instance.AddGoods(go, new List<string>() { "d13-xz" }, UseGoods);
            }

        }

    }
    void FallIntoWater()
    {
        // Stops and disables the sprite sequence before fallSpr is set. The current move is then
        // ended and replaced by a 1-second drop of 220 units. Its pointEndAction now leads to the
        // failure instead of PointEnd.
        anim.GetComponent<SequenceAnimation>().Stop();
        anim.GetComponent<SequenceAnimation>().enabled = false;
        playmm.sprite = fallSpr;
        playmm.SetNativeSize();
        anim.OverAnim();
        anim.time = 1f;
        anim.pointList.Clear();
        anim.pointList.Add(anim.transform.localPosition);
        anim.pointList.Add(new Vector3(anim.transform.localPosition.x, anim.transform.localPosition.y - 220));
        anim.pointEndAction = () =>
        {
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shuihua);
            playmm.sprite = inWater;
            playmm.SetNativeSize();
            OverFrame(false, "sw13-ma6", 1.5f);
        };
        anim.Play();
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao);

    }
    /// <summary>
    /// 使用物品
    /// </summary>
    /// <param name="goodsName">物品名字</param>
    /// <param name="triggerZone">触发区域</param>
    /// <param name="callBack">回调函数</param>
    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        // Fills the first hidden gap, muXiang2 before muXiang3. If both are already visible the
        // callback is not invoked, so the item stays in the inventory.
        if (triggerZone == "d13-xz" && muXiang2.GetComponent<CanvasGroup>().alpha < 1)
        {
            muXiang2.GetComponent<CanvasGroup>().alpha = 1;
            callBack.Invoke();
        }
        else if (triggerZone == "d13-xz" && muXiang3.GetComponent<CanvasGroup>().alpha < 1)
        {
            muXiang3.GetComponent<CanvasGroup>().alpha = 1;
            callBack.Invoke();
        }
    }
}
