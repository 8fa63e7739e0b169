/*
 * Runs a level whose outcome is settled when tiZiBtn is dropped on "TiZiZone", based on two
 * earlier drops. niaoShiBtn on "NiaoShiZone" hides niao. yiGanBtn on "GuiziZone" shows yiGan, but
 * only while both guiMen toggles are off. The tiZiBtn drop then sets one of three Animator bools.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level_27 : LevelFrame
{
    public RadioButton guiMenBtn;
    public RadioButton guiMenBtn1;
    public GameObject yiGanBtn;
    public GameObject tiZiBtn;
    public GameObject niaoShiBtn;
    public GameObject yiGan;
    public GameObject niaoShi;
    public GameObject niao;
    public GameObject momey;
    public Animator anim;
    public override void Init()
    {
        base.Init();

        UGUIEventListener.Get(yiGanBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(yiGanBtn, new List<string>() { "GuiziZone" }, UseGoods, AudioManager.AudioSoundType.delete);
        };

        UGUIEventListener.Get(tiZiBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(tiZiBtn, new List<string>() { "TiZiZone" }, UseGoods, AudioManager.AudioSoundType.delete);
        };

        UGUIEventListener.Get(niaoShiBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(niaoShiBtn, new List<string>() { "NiaoShiZone" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == yiGanBtn.name && triggerZone == "GuiziZone")
        {
            // If either toggle is on, the drop is ignored and callBack is not invoked.
            if (!guiMenBtn.isTrue && !guiMenBtn1.isTrue)
            {
                callBack();
                yiGan.SetActive(true);

                guiMenBtn.Clear();
                guiMenBtn1.Clear();
            }
        }
        else if (goodsName == niaoShiBtn.name && triggerZone == "NiaoShiZone")
        {
            callBack();
            niaoShi.SetActive(true);
            niao.SetActive(false);
        }
        else if (goodsName == tiZiBtn.name && triggerZone == "TiZiZone")
        {
            callBack();
            // niao is checked first, so showing yiGan does not help while niao is still visible.
            if (niao.activeSelf)
            {
                anim.SetBool("mm1", true);
                SetTimeout.add(3f, () => {
                    OverFrame(false, "sw5-ma3", 0.5f);
                });
            }
            else if (yiGan.activeSelf)
            {
                anim.SetBool("mm", true);
                SetTimeout.add(2.5f, () =>
                {
                    momey.SetActive(false);
                    anim.SetBool("mm", false);
                    OverFrame(true);
                });

                // Input is locked at once and not unlocked here; the win follows 2.5 s later.
                GameController.instance.isInput = false;
            }
            else
            {
                // With neither niao nor yiGan showing, "mm2" leads to a loss after 3 s.
                anim.SetBool("mm2", true);
                SetTimeout.add(3f, () =>
                {
                    OverFrame(false, "sw27-ma5");
                });
            }
        }
    }
}
