/*
 * Runs a level with two items: a net usable on two zones and a stick usable on Dinosaur. Netting
 * d22-wg plays the net animation and fades it out, then adds a new item named after that zone,
 * which wins when used on Dinosaur. Netting sw22-zy plays an ink sequence and loses. The stick
 * only sets the dinosaur's muGun flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Level_22 : LevelFrame
{
    /// <summary>
    /// 渔网按钮
    /// </summary>
	public GameObject yuWangBtn;
    /// <summary>
    /// 木棍按钮
    /// </summary>
	public GameObject mugunBtn;

    /// <summary>
    /// 动画
    /// </summary>
    public SequenceAnimation anim;

    /// <summary>
    /// 动物
    /// </summary>
    public GameObject animal;

    /// <summary>
    /// 动物动画
    /// </summary>
    public GameObject animalAnim;

    /// <summary>
    /// 动物1
    /// </summary>
    public GameObject animal1;

    /// <summary>
    /// 动物1动画
    /// </summary>
    public GameObject animalAnim1;

    /// <summary>
    /// 吐墨
    /// </summary>
    public GameObject ink;

    /// <summary>
    /// 吐墨1
    /// </summary>
    public GameObject ink1;

    /// <summary>
    /// momey
    /// </summary>
    public GameObject momeyBtn;

    /// <summary>
    /// dinosaur's animator
    /// </summary>
    public Animator dinosaur;

    public override void Init() {
        base.Init();

        UGUIEventListener.Get(yuWangBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(yuWangBtn, new List<string>() { "d22-wg", "sw22-zy" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
        UGUIEventListener.Get(mugunBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(mugunBtn, new List<string>() { "Dinosaur" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack) {
        // Frame 3 swaps animalAnim for animal. After the last frame the same object fades from
        // alpha 1 to 0, and only then is the new item issued and input restored.
        if (goodsName == yuWangBtn.name && triggerZone == "d22-wg") {
            callBack();
            GameController.instance.isInput = false;
            anim.gameObject.SetActive(true);
            anim.AddActionAtFrame(3, () => {
                animal.SetActive(true);
                animalAnim.SetActive(false);
            });
            anim.onPlayEndCall = () => {
                CommonAnimation com = anim.gameObject.GetCom<CommonAnimation>();
                com.alpha = true;
                com.alphaList.Clear();
                com.alphaList.Add(1);
                com.alphaList.Add(0);
                com.alphaEndAction = () => { 
                    // The item is named by the zone string itself, which is why a later branch
                    // matches goodsName d22-wg.
                    MenuFrame.Instance.AddGoods(triggerZone, new List<string>() { "Dinosaur" }, UseGoods, AudioManager.AudioSoundType.delete);
                    GameController.instance.isInput = true;
                };
                com.Play();
            };
            anim.Play();
        } else if (goodsName == yuWangBtn.name && triggerZone == "sw22-zy") {
            callBack();
            // This path ends in a loss when the sequence finishes. Frames 3 to 5 show animal1,
            // then the ink with a sound, then ink1 in place of ink.
            GameController.instance.isInput = false;
            anim.gameObject.SetActive(true);
            anim.AddActionAtFrame(3, () => {
                animal1.SetActive(true);
                animalAnim1.SetActive(false);
            });
            anim.AddActionAtFrame(4, () => {
                ink.SetActive(true);
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.zhangyutumoshui);
            });
            anim.AddActionAtFrame(5, () => {
                ink.SetActive(false);
                ink1.SetActive(true);
            });
            anim.onPlayEndCall = () => {
                OverFrame(false, "sw22-ma5",1.5f);
            };
            anim.Play();
        } else if (goodsName == mugunBtn.name && triggerZone == "Dinosaur") {
            callBack();
            dinosaur.SetBool("muGun",true);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.paoxiao);
        } else if (goodsName == "d22-wg" && triggerZone == "Dinosaur") {
            callBack();
            dinosaur.SetBool("guiKe", true);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.paoxiao);
            // Clicking the momey button afterwards hides it and wins the level.
            UGUIEventListener.Get(momeyBtn).onClick = (GameObject go) => {
                momeyBtn.SetActive(false);
                OverFrame(true, "sw-ma",1.5f);
            };
        }
    }
}
