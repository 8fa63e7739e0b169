/*
 * Runs a level where the item from gongJianBtn can be dropped on the "YouTong" or "Coffin" zones,
 * and clicking the lid then decides the outcome. Dropping it straight on "Coffin" plays gongJian
 * and ends with jian shown. Dropping it on "YouTong" first hands out "d24-gj", whose drop on
 * "Coffin" plays gongJian1 and ends with jian1 shown. Both animations show lieFeng and unlock
 * input, and ClickLid reads jian, jian1 and lieFeng to choose between a loss and a money-button
 * win.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Level_24 : LevelFrame
{
    public GameObject lid;
    public GameObject lid1;
    public GameObject gongJianBtn;
    public GameObject lieFeng;
    public GameObject jian;
    public GameObject jian1;
    public Image play;
    public Sprite nextSpr;
    public GameObject momeyBtn;
    public SequenceAnimation gongJian;
    public SequenceAnimation gongJian1;
    public override void Init()
    {
        base.Init();

        // The sound fires on the animation's third frame, not at its start; gongJian1 does the
        // same below.
        gongJian.AddActionAtFrame(3, () =>
        {
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shejian, 0);
        });

        gongJian.onPlayEndCall = () =>
        {
            jian.SetActive(true);
            lieFeng.SetActive(true);
            gongJian.gameObject.SetActive(false);
            GameController.instance.isInput = true;
        };

        gongJian1.AddActionAtFrame(3, () =>
        {
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shejian, 0);
        });

        gongJian1.onPlayEndCall = () =>
        {
            jian1.SetActive(true);
            lieFeng.SetActive(true);
            gongJian1.gameObject.SetActive(false);
            GameController.instance.isInput = true;
        };

        UGUIEventListener.Get(lid).onClick = (go) =>
        {
            ClickLid();
        };

        UGUIEventListener.Get(lid1).onClick = (go) =>
        {
            lid1.SetActive(false);
            gongJianBtn.SetActive(true);
        };

        UGUIEventListener.Get(gongJianBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(gongJianBtn, new List<string>() { "YouTong", "Coffin" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
    }

    private void ClickLid()
    {
        // Input stays locked on the losing branch, where only the delayed OverFrame follows; the
        // winning branch unlocks it.
        GameController.instance.isInput = false;

        lid.SetActive(false);

        // Loses if no animation has run yet, or if the "Coffin"-only path showed jian. jian is
        // tested first, so it outranks jian1 if both are shown.
        if (!lieFeng.activeSelf || (lieFeng.activeSelf && jian.activeSelf))
        {
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.zombie, 0);
            SetTimeout.add(0.8f, () =>
            {
                play.sprite = nextSpr;
                play.SetNativeSize();
                // Moves the swapped sprite down 30 units after SetNativeSize has resized it.
                play.transform.localPosition = new Vector3(play.transform.localPosition.x, play.transform.localPosition.y - 30f);
                OverFrame(false, "sw5-ma3");
            });
        }
        else if (lieFeng.activeSelf && jian1.activeSelf)
        {
            play.gameObject.SetActive(false);
            GameController.instance.isInput = true;

            // The win is deferred: OverFrame(true) fires only when the money button is clicked.
            UGUIEventListener.Get(momeyBtn).onClick = (go) =>
            {
                OverFrame(true);
                momeyBtn.SetActive(false);
            };
        }
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == gongJianBtn.name && triggerZone == "YouTong")
        {
            callBack();

            // Registers "d24-gj" with only the "Coffin" zone, which leads to the jian1 branch
            // below.
            MenuFrame.Instance.AddGoods("d24-gj", new List<string>() { "Coffin" }, UseGoods, AudioManager.AudioSoundType.delete);
        }
        else if (goodsName == gongJianBtn.name && triggerZone == "Coffin")
        {
            callBack();
            gongJian.gameObject.SetActive(true);
            GameController.instance.isInput = false;
        }
        else if (goodsName == "d24-gj" && triggerZone == "Coffin")
        {
            callBack();
            gongJian1.gameObject.SetActive(true);
            GameController.instance.isInput = false;
        }
    }
}
