/*
 * The candle item can be used on two zones: on "Bomb" it enables the bomb's Animator, and on
 * "Cannon" it enables the cannon's Animator and fails the level 3.5 seconds later. momeyBtn ends
 * the level with OverFrame(true) and hides itself, and Level_16AnimEvent holds two sound hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_16 : LevelFrame
{
    public GameObject candleBtn;
    public GameObject momeyBtn;
    public GameObject bomb;
    public GameObject cannon;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(candleBtn).onClick = (a) =>
        {
            MenuFrame.Instance.AddGoods(candleBtn, new List<string>() { "Bomb", "Cannon" }, UseGoods);
        };
        UGUIEventListener.Get(momeyBtn).onClick = (a) =>
        {
            OverFrame(true, "sw-ma", 1.5f);
            momeyBtn.SetActive(false);
        };
    }
    public override void Open()
    {
        base.Open();
    }
    void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        // Any other zone matches neither branch, so callBack is not invoked.
        if(triggerZone == "Bomb")
        {
            callBack.Invoke();
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yinxian);
            // Only the Animator is enabled; no level end is scheduled on this branch.
            bomb.GetComponent<Animator>().enabled = true;
        }else if(triggerZone == "Cannon")
        {
            callBack.Invoke();
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yinxian);
            cannon.GetComponent<Animator>().enabled = true;
            SetTimeout.add(3.5f, () =>
            {
                OverFrame(false, "sw3-bzp2", 1.5f);
            });
        }
    }
}

public class Level_16AnimEvent : MonoBehaviour
{
    public void BombAnimEvent()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baozha);
    }
    public void CannonPaoDan()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.paodanfeichu);
    }
}
