/*
 * Two items act on a tree and a rope: djBtn only on "Tree", ftBtn on "Tree" or "Rope". UseGoods
 * picks the outcome from the item's GameObject name and the zone, setting one Animator bool per
 * outcome. ftBtn on the tree fails the level, ftBtn on the rope clears isRope, and djBtn on the
 * tree binds momeyBtn to win after 4 seconds. Clicking the car fails the level while isRope is
 * true and plays notRopeCar once the rope has been cut.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_18 : LevelFrame
{
    public GameObject djBtn;
    public GameObject ftBtn;
    public GameObject treeMomeyBtn;
    public GameObject momeyBtn;
    public GameObject carBtn;
    public Animator anim;
    /// <summary>
    /// Starts true and is cleared only by using ftBtn on "Rope".
    /// </summary>
    private bool isRope = true;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(djBtn).onClick = (a) =>
        {
            MenuFrame.Instance.AddGoods(djBtn, new List<string>() { "Tree"}, UseGoods);
        };
        UGUIEventListener.Get(ftBtn).onClick = (a) =>
        {
            MenuFrame.Instance.AddGoods(ftBtn, new List<string>() { "Tree", "Rope" }, UseGoods);
        };
        UGUIEventListener.Get(treeMomeyBtn).onClick = (a) =>
        {
            anim.SetBool("playmm", true);
        };
        UGUIEventListener.Get(carBtn).onClick = (a) =>
        {
            ClickCar();
        };
    }

    void ClickCar()
    {
        // With the rope still attached, for example on a car click before any item is used,
        // stretchTrees plays and OverFrame(false) follows 1.5 seconds later.
        if(isRope == true)
        {
            anim.SetBool("stretchTrees", true);
            SetTimeout.add(1.5f, () =>
            {
                OverFrame(false, "sw3-bzp2", 2);
            });
        }
        else
        {
            anim.SetBool("notRopeCar", true);
        }
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiche);
    }

    void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == ftBtn.name && triggerZone == "Tree")
        {
            callBack.Invoke();
            anim.SetBool("cutDownTrees", true);
            SetTimeout.add(3.5f, () =>
            {
                OverFrame(false, "sw6-ma3", 1.5f);
            });
        }else if(goodsName == ftBtn.name && triggerZone == "Rope")
        {
            callBack.Invoke();
            isRope = false;
            anim.SetBool("cutRope", true);
        }else if(goodsName == djBtn.name && triggerZone == "Tree")
        {
            callBack.Invoke();
            anim.SetBool("chainsawTrees", true);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.dianju);
            // momeyBtn gets its win handler only after the 4-second chainsaw delay, so it has no
            // handler from this class before then.
            SetTimeout.add(4, () =>
            {
                UGUIEventListener.Get(momeyBtn).onClick = (a) =>
                {
                    OverFrame(true, "sw-ma", 1.5f);
                    momeyBtn.SetActive(false);
                };
            });
        }
    }
}

public class Level_18AnimEvent : MonoBehaviour
{
    public void ShuDao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shudao);
    }
    public void KanShu()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.kanshu);
    }

    public void YunDao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
    }
}
