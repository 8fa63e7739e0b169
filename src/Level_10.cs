/*
 * Runs a level where the player takes items one at a time from getWanList, can return them through
 * a cabinet door, and can finish by pressing a button that appears once all items are taken. Taken
 * items move into curWanList. Holding three at once ends the level as a failure after a short
 * delay. A return plays a 4.5-second sequence and then shows as many placeholders from setWanList
 * as were held. Every press plays the same short sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Level_10 : LevelFrame
{

    /// <summary>
    /// 晚子
    /// </summary>
    public List<GameObject> getWanList;
    /// <summary>
    /// 设置去的晚子
    /// </summary>
    public List<GameObject> setWanList;

    /// <summary>
    /// Items currently held; cleared after a return, and its count decides how many slots in
    /// setWanList are turned on.
    /// </summary>
    public List<GameObject> curWanList;

    /// <summary>
    /// 晚子夹按钮
    /// </summary>
    public GameObject wamJiaBtn;
    public GameObject wanJia0;
    public GameObject wanJia1;
    /// <summary>
    /// 晚柜按钮
    /// </summary>
    public GameObject wanGuiMenBtn;
    /// <summary>
    /// 晚柜门
    /// </summary>
    public GameObject wanGuiMen;
    /// <summary>
    /// 给糖按钮
    /// </summary>
    public GameObject momeyBtn;
    /// <summary>
    /// 糖果
    /// </summary>
    public GameObject mm;
    /// <summary>
    /// 碰到晚子
    /// </summary>
    public GameObject playWan;
    /// <summary>
    /// 索要
    /// </summary>
    public GameObject playmm;
    /// <summary>
    /// 索要
    /// </summary>
    public GameObject playmm1;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(wamJiaBtn).onClick = (go) =>
        {
            GetWan();
        };
        UGUIEventListener.Get(momeyBtn).onClick = (go) =>
        {
            ClickMomey();
        };
        UGUIEventListener.Get(wanGuiMenBtn).onClick = (go) =>
        {
            ClickGuiMen();
        };
    }

    void ClickMomey()
    {
        mm.SetActive(false);
        momeyBtn.SetActive(false);
        OverFrame(true, "sw-ma", 0.5f);
    }

    /// <summary>
    /// 点击拿晚子
    /// </summary>
    void GetWan()
    {
        // The first press only reveals the two clip objects; items are taken from the second press
        // on.
        if (!wanJia0.activeSelf)
        {
            wanJia0.SetActive(true);
            wanJia1.SetActive(true);
        }
        else if (getWanList.Count > 0)
        {
            GameObject wan = getWanList[0];
            curWanList.Add(wan);
            getWanList.Remove(wan);
            wan.SetActive(false);
            mm.SetActive(true);
            // The count is cumulative until a return clears it, so three takes without returning
            // hides mm, shows playmm1 and fails the level 1.2 seconds later.
            if (curWanList.Count >= 3)
            {
                mm.SetActive(false);
                playmm1.SetActive(true);
                SetTimeout.add(1.2f, () =>
                {
                    OverFrame(false, "sw6-ma3", 1.5f);
                });
            }
            // Taking the last item shows the button that ends the level through ClickMomey.
            if (getWanList.Count == 0)
            {
                momeyBtn.SetActive(true);
            }
        }
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete);
    }
    /// <summary>
    /// 还晚子
    /// </summary>
    void ClickGuiMen()
    {
        // A return happens only when something is held and the door is already open; in every
        // other case the press just toggles the door.
        if (curWanList.Count > 0 && wanGuiMen.activeSelf)
        {
            mm.SetActive(false);
            playWan.SetActive(curWanList.Count == 2);
            playmm.SetActive(true);
            // Input is blocked for the 4.5-second return and restored inside the timeout.
            GameController.instance.isInput = false;
            SetTimeout.add(4.5f, () =>
            {
                GameController.instance.isInput = true;

                // Narrows the list to inactive slots first, so each return fills fresh slots. For
                // example, returning 2 items while 5 slots are inactive turns on the first 2 of
                // those 5.
                setWanList = setWanList.FindAll((p) => { return p.activeSelf == false; });
                for (int i = 0; i < curWanList.Count; i++)
                {
                    setWanList[i].SetActive(true);
                }
                curWanList.Clear();
                playmm.SetActive(false);
            });
        }
        else
        {
            wanGuiMen.SetActive(!wanGuiMen.activeSelf);
        }

        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete);
    }
}
