/*
 * Coke and helmet both target the same "TriggerZone", so UseGoods tells them apart by the button's
 * GameObject name. Coke plays drink and fails the level after 2.5 seconds; helmet plays fly,
 * blocks input for 3 seconds and then sets isBe. guiMenBtn checks isBe: while it is false, it
 * plays run and fails after 2 seconds; once it is set, it shows guiMen and binds momeyBtn to win.
 * Level_17AnimEvent plays sounds.
 */
using UnityEngine;

public class Level_17 : LevelFrame
{
    public GameObject cokeBtn;
    public GameObject helmetBtn;
    public GameObject guiMenBtn;
    public GameObject guiMen;
    public GameObject momeyBtn;
    public Animator trigger;
    /// <summary>
    /// Set only after the helmet's 3-second delay; decides which path ClickGuiMen takes.
    /// </summary>
    private bool isBe = false;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(cokeBtn, AudioManager.AudioSoundType.get).onClick = (a) =>
        {
            MenuFrame.Instance.AddGoods(cokeBtn, new System.Collections.Generic.List<string>() {
                "TriggerZone"
            }, UseGoods);
        };
        UGUIEventListener.Get(helmetBtn, AudioManager.AudioSoundType.get).onClick = (a) =>
        {
            MenuFrame.Instance.AddGoods(helmetBtn, new System.Collections.Generic.List<string>() {
                "TriggerZone"
            }, UseGoods);
        };
        UGUIEventListener.Get(guiMenBtn).onClick = (a) =>
        {
            ClickGuiMen();
        };
    }
    void ClickGuiMen()
    {
        if (isBe)
        {
            guiMen.SetActive(true);
            // momeyBtn gets its win handler here, when guiMen is shown.
            UGUIEventListener.Get(momeyBtn).onClick = (a) =>
            {
                OverFrame(true, "sw-ma", 1.5f);
                momeyBtn.SetActive(false);
            };
        }
        else
        {
            trigger.SetBool("run", true);
            SetTimeout.add(2, () =>
            {
                OverFrame(false, "sw17-ma7", 1.5f);
            });
        }
    }
    void UseGoods(string goodsName, string triggerZone ,CallBack callBack)
    {
        if (goodsName == cokeBtn.name && triggerZone == "TriggerZone")
        {
            callBack.Invoke();
            trigger.SetBool("drink", true);
            SetTimeout.add(2.5f, () =>
            {
                OverFrame(false, "sw6-ma3", 1.5f);
            });
        }
        else if (goodsName == helmetBtn.name && triggerZone == "TriggerZone")
        {
            callBack.Invoke();
            trigger.gameObject.name = "Trigger";
            trigger.SetBool("fly", true);
            // Input is off during the fly animation, so guiMenBtn cannot be clicked before isBe is
            // set.
            GameController.instance.isInput = false;
            SetTimeout.add(3, () =>
            {
                GameController.instance.isInput = true;
                isBe = true;
            });
        }
    }
}

public class Level_17AnimEvent : MonoBehaviour
{
    void PlayDaGe()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baba_dage);
    }

    void ChongZhuang()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
    }
}
