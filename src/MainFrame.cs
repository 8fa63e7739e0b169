/*
 * Main menu frame. Init builds the level panel once. Each Open refreshes the title, hides the
 * level panel, syncs the mute toggle and rebinds the start, opening and dianZan buttons, then
 * starts the background music. Pressing start shows the level panel and, on a first run at level
 * one, also opens BeginNode.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainFrame : Frame
{
    public Toggle audioBtn;
    public Image title;
    public GameObject startBtn;
    public GameObject dianZanBtn;
    public GameObject openingBtn;
    public MainSelectPanel selectPanel;
    public override void Init()
    {
        base.Init();
        selectPanel.Init();
    }

    public override void Open()
    {
        base.Open();
        SetTitle();
        selectPanel.Open();
        audioBtn.isOn = AudioManager.Instance.MusicMute;
        // Removed first, so repeated opens keep one listener, as the onClick assignments below do.
        audioBtn.onValueChanged.RemoveListener(AudioPlay);
        audioBtn.onValueChanged.AddListener(AudioPlay);
        UGUIEventListener.Get(startBtn).onClick = delegate
        {
            ClickStart();
        };
        UGUIEventListener.Get(openingBtn).onClick = delegate
        {
            NodeManager.OpenNode<BeginNode>();
        };
        UGUIEventListener.Get(dianZanBtn).onClick = delegate
        {
            GameController.Instance.DianZan();
        };

        AudioManager.Instance.PlayMusic(AudioManager.AudioSoundType.bg);
        ShowHideBtn(true);
    }

    void ClickStart()
    {
        selectPanel.Show();
        // The "isGet" pref makes this intro show only once while that pref stays saved. After it
        // is set, later starts at level 1 skip BeginNode.
        if (DataManage.instance.GetCurLevel() == 1 && !PlayerPrefs.HasKey("isGet"))
        {
            PlayerPrefs.SetInt("isGet", 1);
            NodeManager.OpenNode<BeginNode>();
        }
    }
    void SetTitle()
    {
        var lang = GameController.Instance.gameLanguage;
        // Refines the title language: "en" on a Korean device becomes "ko", and "ch" on
        // Traditional Chinese becomes "ch1", so the sprite loaded is, for example, "ko_6".
        if (lang == "en")
            lang = Application.systemLanguage == SystemLanguage.Korean ? "ko" : "en";
        else if (lang == "ch")
            lang = Application.systemLanguage == SystemLanguage.ChineseTraditional ? "ch1" : "ch";
        GameTool.SetImageSprite(title, UtilPath.lang + lang + "_6");
        title.SetNativeSize();
    }

    void AudioPlay(bool isOn)
    {
        AudioManager.Instance.MuteAllSound(isOn);
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete);
    }

    void ShowHideBtn(bool bo)
    {
        audioBtn.gameObject.SetActive(bo);
        startBtn.SetActive(bo);
        dianZanBtn.SetActive(bo);
    }
}
