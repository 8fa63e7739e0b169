/*
 * Builds a level where clicking the animal cycles it through three forms behind a blast effect,
 * and three items can be used on the Trees zone. Reach is called after every animal click and
 * after the paint item is used. It starts the win sequence once animal2 and paint are both
 * visible, so either order works. The rope and ladder items end the level as a loss while the
 * momey button is hidden. The mask is shown on each click and hidden again, with the blast, when
 * the blast's alpha animation ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level_20 : LevelFrame
{
    /// <summary>
    /// 油漆按钮
    /// </summary>
    public GameObject youQiBtn;

    /// <summary>
    /// 红绳按钮
    /// </summary>
    public GameObject hongShengBtn;

    /// <summary>
    /// 辅梯按钮
    /// </summary>
    public GameObject fuTiBtn;

    /// <summary>
    /// 动物按钮
    /// </summary>
    public GameObject animalBtn;

    /// <summary>
    /// 动物0
    /// </summary>
    public GameObject animal0;
    /// <summary>
    /// 动物1
    /// </summary>
    public GameObject animal1;
    /// <summary>
    /// 动物2
    /// </summary>
    public GameObject animal2;

    /// <summary>
    /// 动物炸弹
    /// </summary>
    public GameObject animalBomb;

    /// <summary>
    /// 涂鸦
    /// </summary>
    public GameObject paint;

    /// <summary>
    /// 木马车的动画机
    /// </summary>
    public Animator animator;

    /// <summary>
    /// 跑的图
    /// </summary>
    public Sprite run;

    /// <summary>
    /// 停的图
    /// </summary>
    public Sprite stop;

    /// <summary>
    /// 星星
    /// </summary>
    public GameObject animal2Star;

    /// <summary>
    /// treesMomey
    /// </summary>
    public GameObject treesMomey;

    /// <summary>
    /// momey
    /// </summary>
    public GameObject momeyBtn;

    /// <summary>
    /// Index of the visible animal form, cycling 0, 1, 2, 0. It starts at 0, so the first click
    /// shows animal1, the second animal2 and the third animal0 again.
    /// </summary>
    private int num;

    public override void Init() {
        base.Init();

        animalBomb.GetComponent<CommonAnimation>().alphaEndAction = () => { 
            maskGo.SetActive(false);
            animalBomb.SetActive(false);
        };

        UGUIEventListener.Get(animalBtn).onClick = (GameObject go) => {
            ClickAnimal();
        };

        UGUIEventListener.Get(fuTiBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(fuTiBtn, new List<string>() { "Trees" }, UseGoods,AudioManager.AudioSoundType.delete);
        };

        UGUIEventListener.Get(youQiBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(youQiBtn, new List<string>() { "Trees" }, UseGoods, AudioManager.AudioSoundType.delete);
        };

        UGUIEventListener.Get(hongShengBtn).onClick = (GameObject go) => {
            MenuFrame.Instance.AddGoods(hongShengBtn, new List<string>() { "Trees" }, UseGoods, AudioManager.AudioSoundType.delete);
        };
    }

    private void ClickAnimal() { 
        maskGo.SetActive(true);
        animalBomb.SetActive(true);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baozha);
        // Wrapping after 2 keeps exactly one of the three forms active after each click.
        num++;
        if (num > 2) {
            num = 0;
        }
        animal0.SetActive(num == 0);
        animal1.SetActive(num == 1);
        animal2.SetActive(num == 2);
        Reach();
    }

    /// <summary>
    /// 判断是否成功
    /// </summary>
    private void Reach() {
        if (animal2.activeSelf && paint.activeSelf) {
            // Further animal clicks are disabled at once, so the form cannot change after the win.
            UGUIEventListener.Get(animalBtn).onClick = null;
            Image img = animal2.GetComponent<Image>();
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.niu);
            // After 0.5 s the animal switches to the run sprite and travels 180 local units right
            // along x, keeping y. When it arrives it shows the stop sprite and the star, and swaps
            // treesMomey for the momey button, whose click wins.
            SetTimeout.add(0.5f, () => {
                img.sprite = run;
                // Resizes the Image to each new sprite, so the run and stop images keep their own
                // dimensions.
                img.SetNativeSize();
                CommonAnimation com = animal2.GetCom<CommonAnimation>();
                com.point = true;
                com.pointList.Clear();
                com.pointList.Add(com.transform.localPosition);
                com.pointList.Add(new Vector3(com.transform.localPosition.x + 180,com.transform.localPosition.y));
                com.pointEndAction = () => {
                    img.sprite = stop;
                    img.SetNativeSize();
                    animal2Star.SetActive(true);
                    treesMomey.SetActive(false);
                    momeyBtn.SetActive(true);
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
                    UGUIEventListener.Get(momeyBtn).onClick = (GameObject go) => {
                        momeyBtn.SetActive(false);
                        OverFrame(true, "sw-ma",1.5f);
                    };
                };
                com.Play();
            });
        }
    }

    private void UseGoods(string goodsName, string triggerZone,CallBack callBack) {
        // Paint is always accepted. Rope and ladder are accepted only while the momey button is
        // inactive; each sets its own animator flag and ends in a loss one second later. Any other
        // item is refused without calling callBack.
        if (goodsName == youQiBtn.name) {
            callBack();
            paint.SetActive(true);
            Reach();
        } else if (goodsName == hongShengBtn.name && momeyBtn.activeSelf == false) {
            callBack();
            animator.SetBool("rope",true);
            SetTimeout.add(1.0f,() =>{
                OverFrame(false, "sw6-ma3", 1.5f);
            });
        } else if (goodsName == fuTiBtn.name && momeyBtn.activeSelf == false) {
            callBack();
            animator.SetBool("ladder", true);
            SetTimeout.add(1.0f, () => {
                OverFrame(false, "sw6-ma3", 1.5f);
            });
        }
    }
}
