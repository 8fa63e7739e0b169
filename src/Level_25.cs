/*
 * Runs a level where a water step must finish before the wally button pays out. Blockage is the
 * shared check. When the faucet and toilet toggles are both on and a plug sits in the "DiLou"
 * zone, it plays the water animation, and that animation's end sets isDown. The faucet toggle, the
 * toilet toggle and the "DiLou" drop each call Blockage, so the three steps can come in any order.
 * Dropping a plug in the "Toilet" zone instead ends the level as a loss.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_25 : LevelFrame
{
    public GameObject saiZiBtn;
    public GameObject saiZiBtn1;
    public GameObject diLouZone;
    public GameObject diLouSaiZi;
    public GameObject faucetWater;
    public RadioButton toiletBtn;
    public RadioButton faucetBtn;
    public GameObject toiletSaiZi;
    public GameObject toiletWorm;
    public GameObject wallyBtn;
    public GameObject wally;
    public GameObject momey;
    public GameObject yuGang;
    public CommonAnimation playmm;
    public CommonAnimation water;
    public CommonAnimation playmm1;

    /// <summary>
    /// Set only when the water animation finishes. WallyClick uses it to choose between the
    /// locked-out animation and the two-click win.
    /// </summary>
    private bool isDown;
    public override void Init()
    {
        base.Init();
        isDown = false;

        UGUIEventListener.Get(wallyBtn).onClick = (go) =>
        {
            WallyClick();
        };

        UGUIEventListener.Get(saiZiBtn).onClick = (go) =>
         {
             MenuFrame.Instance.AddGoods(saiZiBtn, new List<string>() { "Toilet", "DiLou" }, UseGoods, AudioManager.AudioSoundType.delete);
         };

        UGUIEventListener.Get(saiZiBtn1).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(saiZiBtn1, new List<string>() { "Toilet", "DiLou" }, UseGoods, AudioManager.AudioSoundType.delete);
        };

        // The faucet checks the blockage on any toggle, even off; the water stream and its sound
        // follow the faucet.
        faucetBtn.onValueChange = (isOn) =>
         {
             Blockage();
             faucetWater.SetActive(isOn);
             if (isOn)
                 AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shuiliu, 0);
         };

        toiletBtn.onValueChange = (isOn) =>
        {
            if (isOn)
            {
                Blockage();
            }
        };
    }

    private void WallyClick()
    {
        // After the water step, the first click shows wally. A second click plays playmm1, whose
        // fade end hides momey and wins.
        if (isDown)
        {
            if (wally.activeSelf)
            {
                playmm1.alphaEndAction = () =>
                {

                    momey.SetActive(false);
                    OverFrame(true);
                };
                playmm1.gameObject.SetActive(true);
            }
            else
            {
                wally.SetActive(true);
            }
        }
        else
        {
            // Before the water step, each click just replays playmm, with input locked until it
            // fades.
            GameController.instance.isInput = false;

            playmm.alphaEndAction = () =>
            {
                playmm.gameObject.SetActive(false);

                GameController.instance.isInput = true;
            };
            playmm.gameObject.SetActive(true);
        }
    }

    private void Blockage()
    {
        // The isDown test keeps the water sequence from starting again once it has finished.
        if (faucetBtn.isTrue && !isDown && toiletBtn.isTrue && diLouSaiZi.activeSelf)
        {
            yuGang.SetActive(false);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shuiliu, 0);
            GameController.instance.isInput = false;
            water.sizeEndAction = () =>
            {
                isDown = true;
                faucetWater.SetActive(false);
                GameController.instance.isInput = true;
            };
            water.gameObject.SetActive(true);
        }
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == saiZiBtn.name && triggerZone == "Toilet")
        {
            callBack();

            // Turns the toilet toggle off as the plug goes in.
            toiletBtn.SetValue(false);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shuihua, 0);
            GameController.instance.isInput = false;
            toiletSaiZi.SetActive(true);

            // After 2 s the plug image gives way to toiletWorm, whose fade end reports the loss.
            SetTimeout.add(2f, () =>
            {
                toiletSaiZi.SetActive(false);
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shuihua, 0);

                toiletWorm.GetComponent<CommonAnimation>().alphaEndAction = () =>
                {
                    OverFrame(false, "sw5-ma3");
                };
                toiletWorm.SetActive(true);
            });

        }
        else if (goodsName == saiZiBtn.name && triggerZone == "DiLou")
        {
            callBack();
            // Renames the zone object so that its name no longer reads "DiLou" once the plug sits
            // there.
            diLouZone.name = "UnTrigger";
            diLouSaiZi.SetActive(true);

            Blockage();
        }
    }
}
