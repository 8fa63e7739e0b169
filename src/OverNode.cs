/*
 * End-of-level panel: SetLevel picks the clear or gameover sprite and the result icon, stores the
 * pass flag and starts the animation. Open hides the buttons until that animation ends, records
 * progress on a pass, and shows the box ad while hiding the banner. Next appears only on a pass,
 * and past maxLevel it asks to return to the main frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverNode : Node
{
    public Image icon;
    public GameObject resetBtn;
    public GameObject homeBtn;
    public GameObject nextBtn;

    public CommonAnimation anim;

    private bool isPass;
    public override void Open()
    {
        base.Open();
        ShowBtn(false);
        // Input is re-enabled here because levels such as Level_9 turn it off while animations
        // play.
        GameController.instance.isInput = true;
        // SetCurLevel ignores values below the saved level. For example, passing level 5 records 6;
        // a loss records nothing.
        if (FrameManager.Instance.CurrentFrame.isPass)
            DataManage.Instance.SetCurLevel(GameController.instance.CurLevel + 1);
        UGUIEventListener.Get(resetBtn).onClick = (go) =>
        {
            FrameManager.Instance.ResetFrame();
            GoogleMobileAdsMgr.Instance.BoxViewHide();
        };
        UGUIEventListener.Get(homeBtn).onClick = (go) =>
           {
               FrameManager.Instance.OpenFrame<MainFrame>();
               GoogleMobileAdsMgr.Instance.BoxViewHide();
           };
        UGUIEventListener.Get(nextBtn).onClick = (go) =>
           {
               NextLevel();
           };
        GoogleMobileAdsMgr.Instance.BoxViewShow();
        GoogleMobileAdsMgr.Instance.BannerViewHide();
        // The buttons return only when the animation started by SetLevel finishes.
        anim.sizeEndAction = () =>
        {
            ShowBtn(true);
        };
    }

    public void SetLevel(bool isPass, string spr)
    {
        this.isPass = isPass;
        // The frame sprite path is UtilPath.com plus "clear" on a pass or "gameover" otherwise.
        GameTool.SetImageSprite(anim.GetComponent<Image>(), UtilPath.com + (isPass?"clear":"gameover"));
        icon.sprite = ResourcesManager.Instance.GetSprite(UtilPath.over + spr);
        icon.SetNativeSize();
        anim.Play();
    }

    private void ShowBtn(bool bo)
    {
        resetBtn.SetActive(bo);
        homeBtn.SetActive(bo);
        // Next shows only when bo and isPass are both true, so a loss offers just reset and home.
        nextBtn.SetActive(bo && isPass);
    }

    private void NextLevel()
    {
        GoogleMobileAdsMgr.Instance.BoxViewHide();
        int next = GameController.instance.CurLevel + 1;
        // With maxLevel 20 and CurLevel 20, next is 21, so an alert is shown instead of loading a
        // level; otherwise the frame at UtilPath.frameLv + next opens.
        if (next > GameController.instance.maxLevel)
        {
            TipManager.Instance.OpenTip(TipType.AlertTip, "已完成最大关卡，是否返回主界面",0,()=>
            {
                FrameManager.Instance.OpenFrame<MainFrame>();
            });
            return;
        }
        FrameManager.Instance.OpenFrame(UtilPath.frameLv + next, true);
    }

    public override void Close(bool isOpenLast = false)
    {
        // Hides the box ad on every close, in addition to the hides in the button handlers.
        base.Close(isOpenLast);
        GoogleMobileAdsMgr.Instance.BoxViewHide();
    }

}
