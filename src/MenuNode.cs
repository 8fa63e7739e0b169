/*
 * In-level menu: Init binds the slider to music volume and sets the localized hint button sprite,
 * and Open wires the home, reset, dianzanBtn and hint buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuNode : Node
{
    public GameObject resetBtn;
    public GameObject homeBtn;
    public GameObject dianzanBtn;
    public Image tishiBtn;
    public Slider slider;
    public List<GameObject> btnList;
    public override void Init()
    {
        base.Init();
        // The value is set before the listener is added, so the initial assignment does not call
        // SetAudioValue and save.
        slider.value = AudioManager.Instance.MusicValue;
        slider.onValueChanged.AddListener(SetAudioValue);
        GameTool.SetImageSprite(tishiBtn, UtilPath.lang + GameController.Instance.gameLanguage+"_0");
    }

    public override void Open()
    {
        base.Open();
        // Assigning onClick replaces the previous handler, so reopening does not stack handlers.
        UGUIEventListener.Get(homeBtn).onClick = (go) =>
        { 
            FrameManager.Instance.OpenFrame<MainFrame>();
        };
 
        UGUIEventListener.Get(resetBtn).onClick = (go) => {
            FrameManager.Instance.ResetFrame();
        };

        UGUIEventListener.Get(dianzanBtn).onClick = (go) =>
        {
            GameController.Instance.DianZan();
        };

        UGUIEventListener.Get(tishiBtn.gameObject).onClick = (go) =>
        {
           GameController.instance.OpenTiShi();
        };
    }

    private void SetAudioValue(float value)
    {
        // Goes through MusicValue, which also sets the effect volume and saves the settings.
        AudioManager.Instance.MusicValue = value;
    }
    /// <summary>
    /// The argument is ignored; the previous node is never reopened.
    /// </summary>
    public override void Close(bool isOpenLast = true)
    {
        base.Close(false);
    }
}
