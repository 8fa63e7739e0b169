/*
 * Runs a light puzzle. The first light click removes dingZhao, and a later click plays the
 * character animation, whose outcome depends on the toggle chaTouBtn. InsertChange keeps dingLight
 * and momey opposite to each other as that toggle changes.
 */
using UnityEngine;
using UnityEngine.Events;

public class Level_2 : LevelFrame
{
    /// <summary>
    /// 灯按钮
    /// </summary>
    public GameObject lightBtn;

    /// <summary>
    /// 定罩
    /// </summary>
    public GameObject dingZhao;

    /// <summary>
    /// 顶灯
    /// </summary>
    public GameObject dingLight;

    /// <summary>
    /// momey
    /// </summary>
    public GameObject momey;

    /// <summary>
    /// 拔头按钮
    /// </summary>
    public RadioButton chaTouBtn;

    /// <summary>
    /// pb的动画机
    /// </summary>
    public Animator playAnim;

    public override void Init() {
        base.Init();
        UGUIEventListener.Get(lightBtn).onClick = LightClick;
        chaTouBtn.onValueChange = InsertChange;
    }

    /// <summary>
    /// With the toggle on, the mm1 animation runs, a sound plays after 0.1 s, and the level is lost
    /// 1.5 s later, 1.6 s after the click. With it off, mm runs, and after 1 s the level is won and
    /// momey and the animation are hidden.
    /// </summary>
    private void LightClick(GameObject go) {
        if (dingZhao.activeSelf) {
            dingZhao.SetActive(false);
        } else {
            GameController.instance.isInput = false;
            playAnim.gameObject.SetActive(true);
            if (chaTouBtn.isTrue) {
                playAnim.SetBool("mm1", true);
                SetTimeout.add(0.1f, () => { 
                    AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.dianliu);
                    SetTimeout.add(1.5f, () => {
                        OverFrame(false, "sw2-ma2", 1f);
                    });
                });
            } else {
                playAnim.SetBool("mm", true);
                SetTimeout.add(1.0f, () => { 
                    OverFrame(true, "sw-ma",1.5f);
                    momey.SetActive(false);
                    playAnim.gameObject.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// 拔头按钮改变值
    /// </summary>
    /// <param name="isOn"></param>
    private void InsertChange(bool isOn) {
        dingLight.SetActive(isOn);
        momey.SetActive(!isOn);
    }
}
