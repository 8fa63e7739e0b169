/*
 * Runs a level with a guard pair, a door and several item drops, all routed through one UseGoods
 * handler. The drop on "Magnets" is the pivot. Its animation end knocks both guards down, makes
 * the magnets object a pickup and enables jianBtn for the "QiQiu" zone. The key becomes a pickup
 * only after ciTieBtn is dropped on "ShaFa" while key is showing. Using the key on "Door" loses
 * through ClickGuard while the standing guard image is still active. The door's Animator drives
 * the "dog" and "qiqiu" states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level_26 : LevelFrame
{
    public GameObject ciTieBtn;
    public GameObject guTouBtn;
    public GameObject key;
    public CommonAnimation play;
    public CommonAnimation magnets;
    public GameObject ci;
    public GameObject ci1;
    public GameObject guardBtn;
    public GameObject guardBtn1;
    public Image guardImg;
    public Image guardImg1;
    public GameObject guardDown;
    public GameObject guardDown1;
    public GameObject jianBtn;
    public Sprite attckSpr;
    public GameObject doorTrigger;
    public GameObject door;
    public GameObject momeyBtn;
    /// <summary>
    /// Read from door in Init, and used by UseGoods to set its "dog" and "qiqiu" bools.
    /// </summary>
    private Animator anim;
    public override void Init()
    {
        base.Init();

        UGUIEventListener.Get(ciTieBtn).onClick = (go) =>
         {
             MenuFrame.Instance.AddGoods(ciTieBtn, new List<string>() { "ShaFa", "Magnets" }, UseGoods, AudioManager.AudioSoundType.delete);
         };

        UGUIEventListener.Get(guTouBtn).onClick = (go) =>
        {
            MenuFrame.Instance.AddGoods(guTouBtn, new List<string>() { "Dog" }, UseGoods, AudioManager.AudioSoundType.delete);
        };

        UGUIEventListener.Get(guardBtn).onClick = (go) =>
        {
            ClickGuard();
        };

        UGUIEventListener.Get(guardBtn1).onClick = (go) =>
        {
            ClickGuard();
        };

        anim = door.GetComponent<Animator>();

        // The key is offered for the "Door" zone only here, once play fades, with the kaimen
        // sound.
        play.alphaEndAction = () =>
        {
            MenuFrame.Instance.AddGoods(key, new List<string>() { "Door" }, UseGoods, AudioManager.AudioSoundType.kaimen);
            GameController.instance.isInput = true;
            play.gameObject.SetActive(false);
        };

        magnets.alphaEndAction = () =>
        {
            ci.SetActive(false);
            ci1.SetActive(false);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.lajitong_yaohuang, 0);
            GameController.instance.isInput = true;

            UGUIEventListener.Get(magnets.gameObject).onClick = (go) =>
            {
                MenuFrame.Instance.AddGoods(magnets.gameObject, new List<string>() { "ShaFa", "Magnets" }, UseGoods, AudioManager.AudioSoundType.delete);
            };

            // Swaps the standing guards for guardDown. With guardImg hidden, a later key drop on
            // "Door" opens the door instead of losing.
            guardImg.gameObject.SetActive(false);
            guardImg1.gameObject.SetActive(false);
            guardDown.SetActive(true);
            guardDown1.SetActive(true);

            UGUIEventListener.Get(jianBtn).onClick = (go) =>
            {
                MenuFrame.Instance.AddGoods(jianBtn, new List<string>() { "QiQiu" }, UseGoods, AudioManager.AudioSoundType.baozha);
            };
        };

        ci.GetComponent<SequenceAnimation>().AddActionAtFrame(1, () =>
        {
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.delete, 0);
        });
    }

    /// <summary>
    /// Both guard images switch to attckSpr and are resized before the loss is reported.
    /// </summary>
    private void ClickGuard()
    {
        guardImg.sprite = attckSpr;
        guardImg1.sprite = attckSpr;
        guardImg.SetNativeSize();
        guardImg1.SetNativeSize();
        OverFrame(false, "sw26-qs2");
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.lajitong_gaizi, 0);
    }

    private void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        if (goodsName == ciTieBtn.name && triggerZone == "ShaFa")
        {
            // Nothing happens unless key is showing, and this branch never invokes callBack.
            if (key.activeSelf)
            {
                play.gameObject.SetActive(true);
                GameController.instance.isInput = false;
            }
        }
        else if (goodsName == ciTieBtn.name && triggerZone == "Magnets")
        {
            callBack();
            magnets.gameObject.SetActive(true);
            GameController.instance.isInput = false;
        }
        else if (goodsName == key.name && triggerZone == "Door")
        {
            callBack();
            if (guardImg.gameObject.activeSelf)
            {
                ClickGuard();
            }
            else
            {
                door.SetActive(true);
                // Clears the trigger's tag once the door is open.
                doorTrigger.tag = "Untagged";
            }
        }
        else if (goodsName == guTouBtn.name && triggerZone == "Dog")
        {
            callBack();
            anim.SetBool("dog", true);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.dog, 0);
            GameController.instance.isInput = false;
            // Locks input for 2.5 s while the dog state plays.
            SetTimeout.add(2.5f, () =>
            {
                GameController.instance.isInput = true;
            });
        }
        else if (goodsName == jianBtn.name && triggerZone == "QiQiu")
        {
            callBack();
            anim.SetBool("qiqiu", true);
            // The win waits for a click on the money button after the "qiqiu" state is set.
            UGUIEventListener.Get(momeyBtn).onClick = (go) =>
            {
                OverFrame(true);
                momeyBtn.SetActive(false);
            };
        }
    }
}
