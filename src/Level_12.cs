/*
 * Runs a level with two usable items, one dropped on a "Pits" zone and the other on a "Socket"
 * zone. Using the second starts a timed sequence that ends by making a button clickable. That
 * click succeeds only if the first item was already placed; otherwise the level fails.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level_12 : LevelFrame
{
    public GameObject huaXiangBtn;
    public GameObject fengShanBtn;
    public GameObject fengShan;
    public GameObject touFa;
    public GameObject touFa1;
    public GameObject momeybBtn;

    public Transform triggerTransfrom;

    /// <summary>
    /// Set once the first item sits in the pit; ClickMomey reads it to pick the outcome.
    /// </summary>
    private bool isBe;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(huaXiangBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(huaXiangBtn, new List<string>() { "Pits" }, UseGoods);
        };
        UGUIEventListener.Get(fengShanBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(fengShanBtn, new List<string>() { "Socket" }, UseGoods);
        };
    }

    void ClickMomey()
    {
        if (isBe)
        {
            OverFrame(true, "sw-ma", 1.5f);
        }
        else
        {
            OverFrame(false, "sw3-bzp2", 1.5f);
        }
        // The button is hidden after either outcome, so the level can only be finished once.
        momeybBtn.SetActive(false);
    }
    void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == huaXiangBtn.name && triggerZone == "Pits")
        {
            callBack.Invoke();
            // Reparents the consumed item under triggerTransfrom and shows it again at that zone's
            // origin. Its click handler is cleared so it cannot be picked up again.
            huaXiangBtn.transform.SetParent(triggerTransfrom);
            huaXiangBtn.transform.localPosition = Vector3.zero;
            huaXiangBtn.SetActive(true);
            UGUIEventListener.Get(huaXiangBtn).onClick = null;
            isBe = true;
            return;
        }
        else if (goodsName == fengShanBtn.name && triggerZone == "Socket")
        {
            callBack.Invoke();

            fengShan.SetActive(true);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.chuifeng);
            // After 1.5 seconds the hair object is swapped for touFa1.
            SetTimeout.add(1.5f, () =>
            {
                touFa.SetActive(false);
                touFa1.SetActive(true);
                // Relies on a CommonAnimation already on touFa1; the button is wired only when
                // that component raises pointEndAction.
                touFa1.GetComponent<CommonAnimation>().pointEndAction = () =>
                {
                    fengShan.SetActive(false);
                    UGUIEventListener.Get(momeybBtn).onClick = (go) =>
                    {
                        ClickMomey();
                    };
                };
            });
        }
    }
}
