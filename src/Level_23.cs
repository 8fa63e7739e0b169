/*
 * Runs a level where the eye mask and helmet are put on the child and a hammer is used on Playmm.
 * Level_23Play forwards right and left events to AnimEvent, which acts only while the mask is on.
 * Of its four cases, only left with the helmet avoids a loss, and it reveals the crack lieFeng.
 * The hammer is accepted only once that crack exists, and it leads through a fade, a sequence and
 * the momey button to the win. play.Init runs first in Init, so the forwarder holds this level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Level_23 : LevelFrame
{
    /// <summary>
    /// 锤子按钮
    /// </summary>
	public GameObject chuiZiBtn;
    /// <summary>
    /// 头盔按钮
    /// </summary>
	public GameObject touKuiBtn;
    /// <summary>
    /// 眼罩按钮
    /// </summary>
	public GameObject yanZhaoBtn;
    /// <summary>
    /// 玩眼罩
    /// </summary>
	public GameObject playYanZhao;
    /// <summary>
    /// 玩头盔
    /// </summary>
	public GameObject playTouKui;
    /// <summary>
    /// 裂缝
    /// </summary>
	public GameObject lieFeng;
    /// <summary>
    /// 坑
    /// </summary>
	public GameObject keng;
    /// <summary>
    /// momey
    /// </summary>
    public GameObject momeyBtn;
    /// <summary>
    /// 玩momey
    /// </summary>
    public CommonAnimation playmm;
    /// <summary>
    /// 玩宝宝
    /// </summary>
    public GameObject playbb;
    /// <summary>
    /// 玩宝宝的动画机
    /// </summary>
    public Animator anim;

    /// <summary>
    /// 玩
    /// </summary>
    public Level_23Play play;

    public override void Init() {
        base.Init();
        play.Init(this);
        UGUIEventListener.Get(chuiZiBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(chuiZiBtn,new List<string>() { "Playmm"},UseGoods,AudioManager.AudioSoundType.delete);
        };
        UGUIEventListener.Get(touKuiBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(touKuiBtn, new List<string>() { "Playbb"}, UseGoods,AudioManager.AudioSoundType.delete);
        };
        UGUIEventListener.Get(yanZhaoBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(yanZhaoBtn,new List<string>() { "Playbb"},UseGoods,AudioManager.AudioSoundType.delete);
        };
    }

    /// <summary>
    /// isOn true means the right event and false the left. Right always ends in a loss, with the
    /// rightTou or right pose depending on the helmet. Left without the helmet also loses. Left
    /// with the helmet shows the crack, plays leftTou and locks input for 1.5 s.
    /// </summary>
    public void AnimEvent(bool isOn) {
        if (playYanZhao.activeSelf) {
            if (isOn) {
                OverFrame(false, "sw23-bb5",2.5f);
                if (playTouKui.activeSelf) {
                    anim.SetBool("rightTou",true);
                } else {
                    anim.SetBool("right", true);
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
                }
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
            } else {
                if (playTouKui.activeSelf) {
                    lieFeng.SetActive(true);
                    anim.SetBool("leftTou", true);
                    GameController.instance.isInput = false;
                    SetTimeout.add(1.5f, () => { 
                        GameController.instance.isInput = true;
                    });
                } else {
                    anim.SetBool("left", true);
                    OverFrame(false, "sw23-bb5",1.5f);
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
                }
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
            }
            // Both items are removed after any event while the mask is on, so another attempt
            // needs them put on again.
            playYanZhao.SetActive(false);
            playTouKui.SetActive(false);
        }
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack) {
        if (goodsName == yanZhaoBtn.name && triggerZone == "Playbb") {
            callBack();
            playYanZhao.SetActive(true);
        } else if (goodsName == touKuiBtn.name && triggerZone == "Playbb") {
            callBack();
            playTouKui.SetActive(true);
        } else if (goodsName == chuiZiBtn.name && triggerZone == "Playmm") {
            // Without the crack, the hammer is refused and callBack is not called.
            if (lieFeng.activeSelf) {
                callBack();
                playmm.gameObject.SetActive(true);
                // playmm's CommonAnimation plays first. Its end starts the SequenceAnimation on
                // the same object, and that sequence's end opens the pit, arms the momey button
                // and fades playmm from alpha 1 to 0.
                playmm.alphaEndAction = () => {
                    SequenceAnimation seqAnim = playmm.GetComponent<SequenceAnimation>();
                    seqAnim.onPlayEndCall = () => {
                        keng.SetActive(true);
                        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoji);
                        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.bengta);
                        UGUIEventListener.Get(momeyBtn).onClick = (GameObject go) => {
                            OverFrame(true, "sw-ma",1.5f);
                            momeyBtn.SetActive(false);
                        };
                        playmm.alphaList.Clear();
                        playmm.alphaList.Add(1);
                        playmm.alphaList.Add(0);
                        // Cleared before the fade-out, so its end does not run this handler again
                        // and restart the sequence.
                        playmm.alphaEndAction = null;
                        playmm.Play();
                    };
                    seqAnim.Play();
                };
                playmm.Play();
            }
        }
    }
}
