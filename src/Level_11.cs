/*
 * Runs a level where any of three pickable items can be used on the zone named "Fugu". Each use
 * advances a counter that changes the Image in stages. The first use only resizes the image, and
 * the second also swaps in heTunSpr. The third use plays a fading burst, swaps in momeySpr, and
 * then makes the image itself clickable to finish the level as a success.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_11 : LevelFrame
{
    /// <summary>
    /// 河豚的神态
    /// </summary>
    public Sprite heTunSpr;
    /// <summary>
    /// 高兴的神态
    /// </summary>
    public Sprite momeySpr;
    /// <summary>
    /// 河豚isFugu
    /// </summary>
    public Image heTun;
    /// <summary>
    /// 辣椒
    /// </summary>
    public GameObject laJiao;
    /// <summary>
    /// 芥末
    /// </summary>
    public GameObject jieMo;
    /// <summary>
    /// 富特家
    /// </summary>
    public GameObject fuTeJia;

    /// <summary>
    /// Number of uses so far. It stays at 2 after the third use, because that branch returns before
    /// incrementing, so a further use replays the burst branch.
    /// </summary>
    private int num;

    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(laJiao).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(laJiao, new List<string>() { "Fugu" }, UseGoods);
        };
        UGUIEventListener.Get(jieMo).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(jieMo, new List<string>() { "Fugu" }, UseGoods);
        };
        UGUIEventListener.Get(fuTeJia).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(fuTeJia, new List<string>() { "Fugu" }, UseGoods);
        };
    }

    void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        // The item is consumed before anything else. The zone name is not compared here; each item
        // was registered with only "Fugu" as its trigger.
        callBack.Invoke();
        if (num == 0)
        {
            heTun.SetNativeSize();
        }
        else if (num == 1)
        {
            heTun.sprite = heTunSpr;
            heTun.SetNativeSize();
        }
        else if (num == 2)
        {
            //爆炸动画
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baozha);
            // The burst effect is expected to be the first child of heTun.
            GameObject boom = heTun.transform.GetChild(0).gameObject;
            boom.SetActive(true);
            heTun.sprite = momeySpr;
            heTun.SetNativeSize();
            CommonAnimation com = GameTool.GetCom<CommonAnimation>(boom);
            com.alpha = true;
            com.alphaList.Add(1);
            com.alphaList.Add(0);
            // The finishing click is attached only after the burst fades from alpha 1 to 0 and is
            // hidden.
            com.alphaEndAction = () =>
            {
                boom.SetActive(false);

                UGUIEventListener.Get(heTun.gameObject).onClick = (go) =>
                {
                    OverFrame(true, "sw-ma", 1.5f);
                    heTun.gameObject.SetActive(false);
                };
            };
            com.Play();
            return;
        }
        num++;
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.bianda);
    }
}
