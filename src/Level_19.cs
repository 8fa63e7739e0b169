/*
 * Runs a level built around one tool item that can be used on three zones: Coffin, Target and
 * Playbb. Each accepted use records the zone, locks input and shows the tool animation;
 * GongJianEnd then reads that zone to reveal the result and leaves a placeholder item until the
 * player clicks to take the tool back. The coffin must be cracked and its arrow cleared before
 * opening it yields the chains. Placing the chains on Playbb before using the tool there makes the
 * momey button appear for the win. Opening the uncracked coffin loses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Level_19 : LevelFrame {
    /// <summary>
    /// 工兵铲按钮
    /// </summary>
	public GameObject gongJianBtn;
    /// <summary>
    /// 棺材盖
    /// </summary>
	public GameObject coffinLid;
    /// <summary>
    /// 棺材盖裂缝
    /// </summary>
	public GameObject crack;
    /// <summary>
    /// 箭头
    /// </summary>
	public GameObject arrow;
    /// <summary>
    /// birdMomey怪物
    /// </summary>
	public GameObject monsters;
    /// <summary>
    /// 怪物1
    /// </summary>
	public GameObject monsters1;
    /// <summary>
    /// 怪物2
    /// </summary>
	public GameObject monsters2;
    /// <summary>
    /// 铁链
    /// </summary>
	public GameObject chains;
    /// <summary>
    /// 目标
    /// </summary>
	public GameObject target;
    /// <summary>
    /// 目标裂缝
    /// </summary>
	public GameObject targetCrack;
    /// <summary>
    /// 目标箭头
    /// </summary>
	public GameObject targetArrow;
    /// <summary>
    /// 玩宝宝
    /// </summary>
	public GameObject playbb;
    /// <summary>
    /// 玩宝宝1
    /// </summary>
	public GameObject playbb1;
    /// <summary>
    /// 玩宝宝2
    /// </summary>
	public GameObject playbb2;
    /// <summary>
    /// 玩宝宝的裂缝
    /// </summary>
	public GameObject playbbCrack;
    /// <summary>
    /// 玩宝宝下的铁链
    /// </summary>
	public GameObject playbbChains;
    /// <summary>
    /// momey
    /// </summary>
	public GameObject momeyBtn;
    /// <summary>
    /// 工兵铲动画
    /// </summary>
    public SequenceAnimation gongJianAnim;

    /// <summary>
    /// Set from the tool button's name on its first click and null until then, so UseGoods matches
    /// no tool branch before the tool is picked up; later re-adds use it to hand the same item
    /// back.
    /// </summary>
    private string gongJianName;
    /// <summary>
    /// Written by UseGoods just before the tool animation is shown and read by GongJianEnd when it
    /// finishes; it is how the end handler knows which of the three zones was hit.
    /// </summary>
    private string zone;

    public override void Init() {
        base.Init();
        gongJianAnim.AddActionAtFrame(3, () => { 
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.shejian);
        });
        // Every tool use ends here, whichever zone it was used on.
        gongJianAnim.onPlayEndCall = GongJianEnd;

        UGUIEventListener.Get(gongJianBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(gongJianBtn,new List<string>() { "Coffin", "Target", "Playbb" },UseGoods,AudioManager.AudioSoundType.delete);
            gongJianName = gongJianBtn.name;
        };
        UGUIEventListener.Get(coffinLid).onClick = (GameObject go) => {
            ClickCoffin();
        };
    }

    /// <summary>
    /// Three outcomes by progress. Without the crack, the lid opens onto monsters and the level is
    /// lost after 0.5 s. With the crack and the arrow, the arrow is taken down and the tool is
    /// handed back. With the crack and no arrow, the lid opens and the chains become collectable
    /// for the Playbb zone.
    /// </summary>
    private void ClickCoffin() {
        if (crack.activeSelf) {
            if (arrow.activeSelf) {
                arrow.SetActive(false);
                // Swaps the placeholder item left by GongJianEnd for the tool again.
                MenuFrame.Instance.RemoveGoods("d19-gong");
                MenuFrame.Instance.AddGoods(gongJianName, new List<string>() { "Coffin", "Target", "Playbb" }, UseGoods, AudioManager.AudioSoundType.delete);
            } else {
                coffinLid.SetActive(false);
                monsters.SetActive(true);
                UGUIEventListener.Get(chains).onClick = (GameObject go) => {
                    MenuFrame.Instance.AddGoods(chains, new List<string>() { "Playbb" }, UseGoods,AudioManager.AudioSoundType.delete);
                };
            }
        } else {
            coffinLid.SetActive(false);
            monsters1.SetActive(true);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.zombie);
            SetTimeout.add(0.5f, () => {
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao);
                monsters2.SetActive(true);
                monsters1.SetActive(false);
                OverFrame(false,"sw5-ma3",1.5f);
            });
        }
    }

    /// <summary>
    /// The tool is accepted on Coffin only while the arrow is visible, and on Target and Playbb
    /// every time. The chains are accepted only on Playbb. Accepted uses call callBack; refused
    /// ones return without it.
    /// </summary>
    private void UseGoods(string goodsName, string triggerZone,CallBack callBack) {
        if (goodsName == gongJianName && triggerZone == "Coffin") {
            if (arrow.activeSelf) {
                callBack();
                zone = "Coffin";
                gongJianAnim.gameObject.SetActive(true);
                // Input stays off until GongJianEnd restores it at the end of the animation.
                GameController.instance.isInput = false;
            }
        } else if (goodsName == gongJianName && triggerZone == "Target")  {
            callBack();
            zone = "Target";
            gongJianAnim.gameObject.SetActive(true);
            GameController.instance.isInput = false;
        } else if (triggerZone == "Playbb") {
            if (goodsName == gongJianName) {
                callBack();
                zone = "Playbb";
                gongJianAnim.gameObject.SetActive(true);
                GameController.instance.isInput = false;

                // Without chains, the crack can be clicked afterwards to reset: the handler shows
                // playbb again, hides playbb1, returns the tool, then clears itself so it fires
                // once.
                if (playbbChains.activeSelf == false) {
                    UGUIEventListener.Get(playbbCrack).onClick = (GameObject go) => {
                        playbb.SetActive(true);
                        playbb1.SetActive(false);
                        playbbCrack.SetActive(false);
                        MenuFrame.Instance.RemoveGoods("d19-gong");
                        MenuFrame.Instance.AddGoods(gongJianName, new List<string>() { "Coffin", "Target", "Playbb" }, UseGoods, AudioManager.AudioSoundType.delete);
                        UGUIEventListener.Get(playbbCrack).onClick = null;
                    };
                }
            } else if (goodsName == chains.name) {
                callBack();
                playbbChains.SetActive(true);
            }
        }
    }

    private void GongJianEnd() {
        GameController.instance.isInput = true;
        gongJianAnim.gameObject.SetActive(false);
        // Coffin only gains the crack; the arrow check in ClickCoffin then decides what the next
        // lid click does.
        if (zone == "Coffin") {
            crack.SetActive(true);
        } else {
            if (zone == "Target") {
                targetCrack.SetActive(true);
                targetArrow.SetActive(true);
                UGUIEventListener.Get(target).onClick = (GameObject go) => {
                    targetArrow.SetActive(false);
                    MenuFrame.Instance.RemoveGoods("d19-gong");
                    MenuFrame.Instance.AddGoods(gongJianName, new List<string>() { "Coffin", "Target", "Playbb" }, UseGoods, AudioManager.AudioSoundType.delete);
                    UGUIEventListener.Get(target).onClick = null;
                };
            } else {
                // Playbb wins only if the chains were placed first; otherwise playbb1 is shown,
                // and the crack handler registered in UseGoods can undo it.
                if (zone == "Playbb") {
                    playbb.SetActive(false);
                    if (playbbChains.activeSelf) {
                        playbb2.SetActive(true);
                        momeyBtn.SetActive(true);
                        UGUIEventListener.Get(momeyBtn).onClick = (GameObject go) => {
                            momeyBtn.SetActive(false);
                            OverFrame(true,"sw-ma",1.5f);
                        };
                    } else {
                        playbb1.SetActive(true);
                    }
                    playbbCrack.SetActive(true);
                }
            }
        }

        // After every use, the tool is replaced by the placeholder item whose only zone is
        // unTrigger. That zone matches no UseGoods branch, and a later click on the coffin, the
        // target or the crack removes the placeholder and hands the tool back.
        MenuFrame.Instance.AddGoods("d19-gong", new List<string>() { "unTrigger" }, UseGoods, AudioManager.AudioSoundType.delete);
    }
}
