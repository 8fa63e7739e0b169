/*
 * Hint panel: Init sets four localized button sprites from the current language and wires the
 * buttons. guanKanImage calls UnityAdsMgr.OnClick and favoAppBtn calls DianZan. Close never
 * reopens the previous node.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TiShiNode : Node
{
    public Image gouMaiBtn;
    public Image chuQuBtn;
    public Image huiFuBtn;
    public Image guanKanImage;
    public Image favoAppBtn;//给个好评
    public List<GameObject> btnList;
    public override void Init()
    {
        base.Init();
        string language = GameController.instance.gameLanguage;//当前游戏语言
        // Sprites follow UtilPath.lang + language + "_n", numbered 1 to 4 here, while MenuNode
        // uses "_0" for its hint button.
        GameTool.SetImageSprite(gouMaiBtn, UtilPath.lang + language+"_1");
        GameTool.SetImageSprite(chuQuBtn, UtilPath.lang + language + "_2");
        GameTool.SetImageSprite(huiFuBtn, UtilPath.lang + language + "_3");
        GameTool.SetImageSprite(guanKanImage, UtilPath.lang + language + "_4");

        UGUIEventListener.Get(gouMaiBtn.gameObject).onClick = (go) =>
        {
           
        };
        UGUIEventListener.Get(chuQuBtn.gameObject).onClick = (go) =>
        {

        };
        UGUIEventListener.Get(huiFuBtn.gameObject).onClick = (go) =>
        {

        };
        UGUIEventListener.Get(guanKanImage.gameObject).onClick = (go) =>
         {
             ClickTishi();
         };
        UGUIEventListener.Get(favoAppBtn.gameObject).onClick = (go) =>
         {
             FavoApp();
         };
    }

    public override void Open()
    {
        base.Open();
    }

    //观看广告获取提示
    private void ClickTishi()
    {
       // This method only calls OnClick and grants nothing itself.
       UnityAdsMgr.Instance.OnClick();
    }


    //给个好评
    private void FavoApp()
    {
        GameController.Instance.DianZan();
    }


    /// <summary>
    /// isOpenLast is ignored, and base.Close always gets false.
    /// </summary>
    public override void Close(bool isOpenLast = true)
    {
        base.Close(false);
    }

}
