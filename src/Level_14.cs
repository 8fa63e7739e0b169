/*
 * Drives one level scene from four handlers bound in Init: lingjinBtn becomes an item for the
 * "Playbb" zone, zhenTouBtn opens Level_14Panel whose callback ends the level with
 * OverFrame(true), niuBtn shows playmm, and when playmm's alpha animation ends niu runs off before
 * OverFrame(false, "sw5-ma3"), and playbb shows log on each accepted click. The third accepted
 * playbb click replaces log's fade callback, so playbb1 fades in, slides 400 units right and ends
 * with OverFrame(false, "sw14-bb2").
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_14 : LevelFrame
{
    public Level_14Panel panel;
    public GameObject niuBtn;
    public GameObject lingjinBtn;
    public GameObject playbb;
    public GameObject log;
    public GameObject lingjin;
    public GameObject zhenTouBtn;
    public Image niu;
    public Image playmm;
    public Image playbb1;
    public Sprite taoPaomm;
    public Sprite taoPaobb;
    public Sprite benPaoNiu;
    /// <summary>
    /// Counts accepted playbb clicks from 0; it is tested against 2 before the increment, so the
    /// third accepted click takes the special path.
    /// </summary>
    private int curNum;
    /// <summary>
    /// Blocks playbb clicks while log is showing: ClickPlaybb clears it, and log's fade-end
    /// callback set in Open sets it again.
    /// </summary>
    private bool isClickPlaybb = true;
    public override void Init()
    {
        base.Init();
        UGUIEventListener.Get(lingjinBtn).onClick = (a) =>
        {
            MenuFrame.Instance.AddGoods(lingjinBtn, new System.Collections.Generic.List<string>() {
                "Playbb"
            }, UseGoods);
        };
        UGUIEventListener.Get(zhenTouBtn).onClick = (a) =>
        {
            panel.Open(() => { OverFrame(true, "sw-ma", 1.5f); });
        };
        UGUIEventListener.Get(niuBtn).onClick = (a) =>
        {
            ClickNiu();
        };
        UGUIEventListener.Get(playbb).onClick = (a) =>
        {
            ClickPlaybb();
        };
    }

    public override void Open()
    {
        base.Open();
        MoveBg(true);
        // ClickPlaybb overwrites this callback on its third accepted click, so after that log's
        // fade no longer reopens playbb clicks.
        log.GetComponent<CommonAnimation>().alphaEndAction = () =>
        {
            isClickPlaybb = true;
            log.SetActive(false);
        };
    }

    void ClickNiu()
    {
        CommonAnimation anim = playmm.GetComponent<CommonAnimation>();
        anim.alphaEndAction = () =>
        {
            niu.sprite = benPaoNiu;
            niu.SetNativeSize();
            // Half a second after niu's sprite swap, playmm swaps to taoPaomm and niu's move is
            // started.
            SetTimeout.add(0.5f, () =>
            {
                playmm.sprite = taoPaomm;
                playmm.SetNativeSize();
                AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao);
                // The cow flees 450 units left from where it stands.
                niu.GetComponent<CommonAnimation>().pointList.Add(niu.transform.localPosition);
                niu.GetComponent<CommonAnimation>().pointList.Add(niu.transform.localPosition + new Vector3(-450, 0));
                niu.GetComponent<CommonAnimation>().pointEndAction = () =>
                {
                    OverFrame(false, "sw5-ma3");
                };
                niu.GetComponent<CommonAnimation>().Play();
            });
        };
        playmm.gameObject.SetActive(true);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.niu);
    }

    void ClickPlaybb()
    {
        if(isClickPlaybb == false)
        {
            return;
        }
        // Trace: clicks 1 and 2 see curNum 0 and 1 and only show log; click 3 sees 2 and queues
        // this chain to run when log's fade ends.
        if (curNum == 2) {
            GameController.instance.isInput = false;
            log.GetComponent<CommonAnimation>().alphaEndAction = () =>
            {
                playbb.SetActive(false);
                CommonAnimation anim = playbb1.GetComponent<CommonAnimation>();
                anim.alpha = true;
                anim.alphaList.Add(0);
                anim.alphaList.Add(1);
                anim.alphaEndAction = () =>
                {
                    anim.alpha = false;
                    anim.point = true;
                    anim.pointList.Add(anim.transform.localPosition);
                    anim.pointList.Add(new Vector3(anim.transform.localPosition.x + 400, anim.transform.localPosition.y));
                    anim.alphaEndAction = null;
                    anim.pointEndAction = () =>
                    {
                        playbb1.gameObject.SetActive(false);
                        OverFrame(false, "sw14-bb2");
                    };
                    anim.Play();
                };
                playbb1.gameObject.SetActive(true);
                anim.Play();
            };
        }
        // Runs on every accepted click, the third included, so curNum ends at 3 with isClickPlaybb
        // left false.
        isClickPlaybb = false;
        log.SetActive(true);
        curNum++;
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baba_koushao);
    }

    /// <summary>
    /// Item callback for lingjinBtn; it does not look at goodsName or triggerZone, and it blocks
    /// input until playbb1's final slide ends.
    /// </summary>
    void UseGoods(string goodsName, string triggerZone, CallBack callBack)
    {
        callBack.Invoke();
        GameController.instance.isInput = false;
        lingjin.SetActive(true);
        niu.sprite = benPaoNiu;
        niu.SetNativeSize();
        niu.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        CommonAnimation niuAnim = niu.GetComponent<CommonAnimation>();
        // Niu is turned 180 degrees about Y first; the cleared point list then holds only the run
        // from its current position to 450 units right of it.
        niuAnim.pointList.Clear();
        niuAnim.pointList.Add(niuAnim.transform.localPosition);
        niuAnim.pointList.Add(new Vector3(niuAnim.transform.localPosition.x + 450, niuAnim.transform.localPosition.y));
        niuAnim.pointEndAction = () => {
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.niu);
            playbb.SetActive(false);
            playbb1.gameObject.SetActive(true);
            zhenTouBtn.SetActive(true);
            playbb1.sprite = taoPaobb;
            playbb1.SetNativeSize();
            CommonAnimation anim = playbb1.GetComponent<CommonAnimation>();
            anim.alpha = true;
            anim.alphaList.Add(0);
            anim.alphaList.Add(1);
            anim.alphaEndAction = () =>
            {
                anim.alpha = false;
                anim.point = true;
                anim.alphaList.Clear();
                anim.pointList.Add(anim.transform.localPosition);
                anim.pointList.Add(new Vector3(anim.transform.localPosition.x + 800, anim.transform.localPosition.y));
                anim.pointEndAction = () =>
               {
                   GameController.instance.isInput = true;
                   playbb1.gameObject.SetActive(false);
               };
                // Making niu a child of playbb1 carries it along during the 800-unit slide and
                // hides it with playbb1 when the slide ends.
                niu.transform.SetParent(playbb1.transform);
                anim.alphaEndAction = null;
                anim.Play();
            };
            anim.Play();
        };
        niuAnim.Play();
    }
}
