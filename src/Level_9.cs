/*
 * Level where three buttons add items to the menu inventory through MenuFrame.AddGoods, with
 * UseGoods as the handler that receives the used item's name and a callback. Using moGuBtn or
 * chicleBtn sets an Animator bool, blocks input behind the mask, and after a delay calls OverFrame
 * with false. Using bananaBtn plays its animation and only restores input. Tapping momeyBtn calls
 * OverFrame with true.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level_9 : LevelFrame
{
    public GameObject moGuBtn;
    public GameObject bananaBtn;
    public GameObject chicleBtn;
    public GameObject momeyBtn;
    public Animator trigger;

    public override void Init()
    {
        base.Init();
        // All three items pass the same list containing "Playbb", the UseGoods handler and the
        // delete sound.
        UGUIEventListener.Get(moGuBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(moGuBtn, new List<string>() { "Playbb" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
        UGUIEventListener.Get(bananaBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(bananaBtn,new List<string>(){ "Playbb" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
        UGUIEventListener.Get(chicleBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(chicleBtn, new List<string>() { "Playbb" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
        UGUIEventListener.Get(momeyBtn).onClick = (go) =>
        {
            ClickMomey();
        };

    }

    private void ClickMomey()
    {
        // The button hides itself before OverFrame, so it cannot be tapped a second time.
        momeyBtn.SetActive(false);
        OverFrame(true, "sw-ma", 1.5f);
    }
    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        // Items are matched by GameObject name, so a button renamed in the scene no longer
        // matches.
        if (goodsName == moGuBtn.name)
        {
            // The callback supplied through AddGoods runs before the animation starts.
            callBack();
            maskGo.SetActive(true);
            trigger.SetBool("MoGu", true);
            GameController.instance.isInput = false;
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yao);
            // Input stays blocked for this delay; after 2.5 s input and mask are restored and
            // OverFrame(false, "sw9-bb3", 1.5f) runs.
            SetTimeout.add(2.5f, () =>
             {
                 GameController.instance.isInput = true;
                 maskGo.SetActive(false);
                 OverFrame(false, "sw9-bb3", 1.5f);
             });
        }
        else if (goodsName == chicleBtn.name)
        {
            callBack();
            maskGo.SetActive(true);
            trigger.SetBool("Chicle", true);
            GameController.instance.isInput = false;
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yao);
            // Same flow as moGuBtn with a longer 3.5 s wait.
            SetTimeout.add(3.5f, () =>
             {
                 GameController.instance.isInput = true;
                 maskGo.SetActive(false);
                 OverFrame(false, "sw9-bb6", 1.5f);
             });
        }
        else if(goodsName == bananaBtn.name)
        {
            callBack();
            maskGo.SetActive(true);
            // Unlike the other two items, no OverFrame follows: after 4 s only input and mask are
            // restored.
            trigger.gameObject.name = "trigger";
            trigger.SetBool("Banana", true);
            GameController.instance.isInput = false; 
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yao);
            SetTimeout.add(4, () =>
            {
                GameController.instance.isInput = true;
                maskGo.SetActive(false);
            });
        }
    }
    

}
