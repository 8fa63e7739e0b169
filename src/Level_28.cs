/*
 * Runs a level with two lamps, Zuo and Diao, each with a switch toggle, a bulb drop zone and a
 * light that narrows the black overlay. A bulb fitted while its switch is on plays a shock and
 * ends the level as a loss. Fitted with the switch off, the lamp is installed and later toggles
 * light it. The width of black tracks which lights are on: 1600 with none, 1200 with only Zuo, and
 * 0 whenever Diao is lit. The tiZiBtn drop on "GuiZi0" wins after its animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Level_28 : LevelFrame
{

    public GameObject dengPaoBtn;
    public GameObject tiZiBtn;
    public GameObject momey;
    public CommonAnimation play;
    public RectTransform black;

    public RadioButton radioZuoBtn;
    public GameObject dengZuo;
    public GameObject lightZuo;
    public CommonAnimation playZuo;
    public GameObject yanZuo;
    public GameObject dianZuo;

    public RadioButton radioDiaoBtn;
    public GameObject dengDiao;
    public GameObject lightDiao;
    public CommonAnimation playDiao;
    public GameObject yanDiao;
    public GameObject dianDiao;

    public CommonAnimation tiZi;
    /// <summary>
    /// Width of black with no light on; midst is the width with only the Zuo light lit.
    /// </summary>
    private int first = 1600;
    private int midst = 1200;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(dengPaoBtn).onClick = (go) =>
        {
            AddDengPao();
        };

        UGUIEventListener.Get(tiZiBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(tiZiBtn, new List<string>() { "GuiZi0" }, UseGoods, AudioManager.AudioSoundType.delete);
        };

        // Clicking momey only plays the play animation with input locked; the win comes from the
        // tiZiBtn drop.
        UGUIEventListener.Get(momey).onClick = (go) =>
        {
            GameController.instance.isInput = false;
            play.alphaEndAction = () =>
            {
                play.gameObject.SetActive(false);
                GameController.instance.isInput = true;
            };
            play.gameObject.SetActive(true);
        };

        radioZuoBtn.onValueChange = ClickZuoDeng;

        radioDiaoBtn.onValueChange = ClickDiaoDeng;
    }

    /// <summary>
    /// With isOn true, the item is added from the dengPaoBtn object itself; with false, only its
    /// name string is passed to AddGoods.
    /// </summary>
    public void AddDengPao(bool isOn = true)
    {
        if (isOn)
        {
            MenuFrame.Instance.AddGoods(dengPaoBtn, new List<string>() { "ZuoDeng", "DiaoDeng" }, UseGoods, AudioManager.AudioSoundType.delete);
        }
        else
        {
            MenuFrame.Instance.AddGoods(dengPaoBtn.name, new List<string>() { "ZuoDeng", "DiaoDeng" }, UseGoods, AudioManager.AudioSoundType.delete);
        }
    }

    private void ClickZuoDeng(bool isOn)
    {
        // Until the bulb is in, the switch toggle changes neither the light nor the width.
        if (dengZuo.activeSelf)
        {
            lightZuo.SetActive(isOn);
            // While Diao is lit, black stays at width 0 and only the Zuo light itself changes.
            if (dengDiao.activeSelf && lightDiao.activeSelf)
            {
                return;
            }
            black.sizeDelta = isOn ? new Vector2(midst, black.sizeDelta.y) : new Vector2(first, black.sizeDelta.y);
        }
    }

    private void ClickDiaoDeng(bool isOn)
    {
        if (dengDiao.activeSelf)
        {
            lightDiao.SetActive(isOn);
            // Example: with both lit the width is 0. Switching Diao off gives 1200, because Zuo is
            // lit, and switching Zuo off after that gives 1600.
            black.sizeDelta = isOn ? new Vector2(0, black.sizeDelta.y) : (lightZuo.activeSelf ? new Vector2(midst, black.sizeDelta.y) : new Vector2(first, black.sizeDelta.y));
        }
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == tiZiBtn.name && triggerZone == "GuiZi0")
        {
            callBack();
            GameController.instance.isInput = false;

            tiZi.alphaEndAction = () =>
            {
                tiZi.gameObject.SetActive(false);
                momey.SetActive(false);
                OverFrame(true);
            };
            tiZi.gameObject.SetActive(true);
        }
        else if (goodsName == dengPaoBtn.name && triggerZone == "ZuoDeng")
        {
            callBack();
            GameController.instance.isInput = false;
            playZuo.alphaEndAction = () =>
            {
                // The switch is read when the install animation ends, not when the bulb is
                // dropped.
                if (radioZuoBtn.isTrue)
                {
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.dianliu, 0);
                    dianZuo.SetActive(true);
                    SetTimeout.add(2f, () =>
                    {
                        yanZuo.SetActive(true);
                        dianZuo.SetActive(false);
                        // Input stays locked on this branch, since the loss follows 2 s later.
                        OverFrame(false, "sw2-ma2");
                    });
                }
                else
                {
                    // The light is not turned on here; it follows the toggle from its next change.
                    dengZuo.SetActive(true);
                    playZuo.gameObject.SetActive(false);
                    GameController.instance.isInput = true;
                }
            }

            ;
            playZuo.gameObject.SetActive(true);
        }
        else if (goodsName == dengPaoBtn.name && triggerZone == "DiaoDeng")
        {
            callBack();
            GameController.instance.isInput = false;
            playDiao.alphaEndAction = () =>
            {
                if (radioDiaoBtn.isTrue)
                {
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.dianliu, 0);
                    dianDiao.SetActive(true);
                    SetTimeout.add(2f, () =>
                    {
                        yanDiao.SetActive(true);
                        dianDiao.SetActive(false);
                        OverFrame(false, "sw2-ma2");
                    });
                }
                else
                {
                    dengDiao.SetActive(true);
                    playDiao.gameObject.SetActive(false);
                    GameController.instance.isInput = true;
                }
            };
            playDiao.gameObject.SetActive(true);
        }
    }
}
