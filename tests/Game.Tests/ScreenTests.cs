/*
 * These UI tests drive a GameScene through simulated clicks, drags, slider moves and timed waits,
 * then assert on what is shown, on sprite names and text, on the audio sources and on the saved
 * audio config and level progress. Each test builds its own scene in a using block so the scene is
 * disposed afterwards. Tests that pass a DataDir from a disposed scene into a new one check what
 * survives a restart. The tests after the Rules marker check limits: progress never falls, locked
 * levels stay closed, the intro plays once, and only one menu bar exists.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menus, the bar and the popups, then the rules they rest on.
/// </summary>
public class ScreenTests : PlayTests
{
    /// <summary>
    /// Both sources are looked up again on every access, so after a scene is rebuilt they point at
    /// the AudioManager that is current then, not at one cached from an earlier scene.
    /// </summary>
    static AudioSource Music { get { return AudioManager.Instance.transform.Find("BackgroundMusic").GetComponent<AudioSource>(); } }
    static AudioSource Sound { get { return AudioManager.Instance.GetComponent<AudioSource>(); } }

    // Level 1 is won by taking the coin; the result's buttons show after its animation.
    static void WinLevel1(GameScene g)
    {
        // Taking the coin wins level 1; the 2.5 s wait covers the 2.2 s by which the result
        // buttons are known to be shown.
        g.Click("Qian");
        g.Wait(2.5f);
    }

    [Fact]
    public void StartOpensTheMainMenuInTheSystemLanguageWithMusic()
    {
        using var g = new GameScene(lang: "ko_KR.UTF-8");
        Assert.True(g.IsShown("MainFrame/StartBtn"));
        Assert.Equal("ko_6", g.SpriteOf("MainFrame/Title"));
        Assert.True(Music.isPlaying);
        Assert.Equal("bg", Music.clip.name);
        Assert.False(g.Find("AudioBtn").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void SoundToggleMutesAndUnmutesMusicAndSounds()
    {
        using var g = new GameScene();
        g.Click("AudioBtn");
        Assert.True(Music.mute && Sound.mute);
        // The config stores the flag as the quoted text "True" or "False", so the raw file text is
        // searched rather than parsed.
        Assert.Contains("\"mute\":\"True\"", File.ReadAllText(UtilPath.audioConfigPath));
        g.Click("AudioBtn");
        Assert.False(Music.mute || Sound.mute);
        Assert.Contains("\"mute\":\"False\"", File.ReadAllText(UtilPath.audioConfigPath));
        // Once unmuted, a looping sound played through AudioManager must come out of the Sound
        // source with loop set.
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete, true);
        Assert.True(Sound.isPlaying && Sound.loop);
    }

    [Fact]
    public void LevelSelectGreysLockedLevelsSelectsThenOpens()
    {
        // With progress 3, the grid still builds all 30 entries. Entry 4 lies past the progress,
        // so its text takes unSelectcolor.
        using var g = new GameScene(progress: 3);
        g.Click("StartBtn");
        Assert.Equal(30, g.Find("SelectPanel/Grid").transform.childCount);
        SelectLevelItem locked = g.Find("Grid/4").GetComponent<SelectLevelItem>();
        Assert.Equal(locked.unSelectcolor, g.Find("Grid/4/Text").GetComponent<Text>().color);
        // A first click on an open entry only selects it: the icon changes and only that entry's
        // Select marker shows. A second click on the selected entry opens the level and hides the
        // main frame.
        g.Click("Grid/2");
        Assert.Equal("2", g.SpriteOf("LevelIcon"));
        Assert.True(g.IsShown("Grid/2/Select"));
        Assert.False(g.IsShown("Grid/1/Select"));
        g.Click("BackMainBtn");
        Assert.False(g.IsShown("SelectPanel"));
        g.Click("StartBtn");
        g.Click("Grid/2");
        g.Click("Grid/2");
        g.Wait(0.5f);
        Assert.True(g.IsShown("Level_2") && !g.IsShown("MainFrame"));
    }

    [Fact]
    public void IntroOpensOnFirstStartPlaysAndClosesAtTheEndOfItsAnimation()
    {
        // A fresh scene with no progress opens the intro on Start. By 1.2 s its voice clip has
        // been added under AudioParent, and by 3.2 s the node has closed by itself.
        using var g = new GameScene();
        g.Click("StartBtn");
        Assert.True(g.IsShown("BeginNode"));
        g.Wait(1.2f);
        Assert.NotNull(AudioManager.Instance.transform.Find("AudioParent/mama_fanren"));
        g.Wait(2f);
        Assert.False(g.IsShown("BeginNode"));
        // OpeningBtn replays the intro on demand. It closes again within the same 3.2 s.
        g.Click("OpeningBtn");
        Assert.True(g.IsShown("BeginNode"));
        g.Wait(3.2f);
        Assert.False(g.IsShown("BeginNode"));
    }

    [Fact]
    public void RateButtonsOpenTheStorePage()
    {
        // Console output is captured so that each store open can be counted by its "[open url]"
        // log line. The finally block puts the original writer back, so a failed assertion cannot
        // leave later tests writing into this buffer.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            using var g = new GameScene(progress: 2);
            g.Click("MainFrame/DianZanBtn");
            g.OpenLevel(1);
            g.Click("MenuBtn");
            g.Click("MenuNode/DianZanBtn");
            g.Click("MenuNode/TiShiBtn");
            g.Click("TiShiNode/FavoAppBtn");
            Assert.Contains("play.google.com/store/apps", Application.OpenedURL);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Split yields one more part than there are markers. Three markers give four parts, so 4 -
        // 1 = 3 opens: from the main frame, from the menu popup and from the hint offer.
        Assert.Equal(3, output.ToString().Split("[open url]").Length - 1);
    }

    [Fact]
    public void BarShowsTheLevelTakesItemsAndHandsThemToTheLevel()
    {
        // Before a hint is bought, the hint button shows "wutishi".
        using var g = Level(3);
        Assert.Equal("3", g.TextOf("LevelNum"));
        Assert.Equal("wutishi", g.SpriteOf("TiShiBtn"));
        g.Click("SwapBtn");
        Assert.Equal("d3-zt", g.SpriteOf("Item0/Goods"));
        // Dropping the item on a target that does not accept it leaves the item in the bar.
        // Dropping it on Bricks places Block0 and removes the item from the bar.
        g.Drag("Item0", "MomeyBtn");
        Assert.True(g.IsShown("Item0"));
        g.Drag("Item0", "Bricks");
        Assert.True(g.IsShown("Bricks/Block0"));
        Assert.False(g.IsShown("Item0"));
        // SwapBtn hands out the item again once the bar is empty.
        g.Click("SwapBtn");
        Assert.True(g.IsShown("Item0"));
        // Reset removes both the bar item and the placed block but keeps the level number.
        g.Click("MenuBtn");
        g.Click("MenuNode/ResetBtn");
        g.Wait(0.5f);
        Assert.False(g.IsShown("Item0") || g.IsShown("Bricks/Block0"));
        Assert.Equal("3", g.TextOf("LevelNum"));
    }

    [Fact]
    public void MenuPopupSetsTheVolumeOpensHintsAndResetsTheLevel()
    {
        using var g = Level(1);
        g.Click("MenuBtn");
        Assert.Equal("en_0", g.SpriteOf("MenuNode/TiShiBtn"));
        // The slider value is written to the config under the key "muisc", spelled as the code
        // stores it.
        g.Slide("MenuNode/Slider", 0.4f);
        Assert.Equal(0.4f, AudioManager.Instance.MusicValue, 3);
        Assert.Contains("\"muisc\":\"0.4\"", File.ReadAllText(UtilPath.audioConfigPath));
        // The hint button inside the menu replaces the menu with the hint offer. Closing the offer
        // leaves neither popup open.
        g.Click("MenuNode/TiShiBtn");
        Assert.True(g.IsShown("TiShiNode"));
        Assert.False(g.IsShown("MenuNode"));
        g.Click("TiShiNode/CloseBtn");
        Assert.False(g.IsShown("TiShiNode") || g.IsShown("MenuNode"));
        GameObject before = g.Find("Level_1");
        g.Click("MenuBtn");
        g.Click("MenuNode/ResetBtn");
        g.Wait(0.5f);
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // detect. So this proves reset destroyed the old level and built a new Level_1 with its
        // coin.
        Assert.True(before == null);
        Assert.True(g.IsShown("Level_1/Qian"));
        Assert.False(g.IsShown("MenuNode"));
    }

    [Fact]
    public void ResultShowsWinOrLoseThenItsButtonsAndMovesOn()
    {
        using var g = Level(1);
        g.Click("Qian");
        // At 1.6 s the win animation and icon are set, but the buttons are still hidden. They
        // appear by 2.2 s.
        g.Wait(1.6f);
        Assert.Equal("clear", g.SpriteOf("OverNode/Anim"));
        Assert.Equal("sw-ma", g.SpriteOf("OverNode/Icon"));
        Assert.False(g.IsShown("OverNode/NextBtn") || g.IsShown("OverNode/HomeBtn"));
        g.Wait(0.6f);
        Assert.True(g.IsShown("OverNode/NextBtn") && g.IsShown("OverNode/ResetBtn"));
        // Winning level 1 raises the saved progress to 2.
        Assert.Equal(2, DataManage.Instance.GetCurLevel());
        g.Click("NextBtn");
        g.Wait(0.5f);
        Assert.Equal("2", g.TextOf("LevelNum"));
        Assert.False(g.IsShown("OverNode"));
        // This click sequence loses level 2. After 4 s the result shows the gameover art and only
        // ResetBtn; progress stays at 2, and reset reopens level 2.
        g.Click("ChaTouBtn");
        g.Click("LightBtn");
        g.Click("LightBtn");
        g.Wait(4f);
        Assert.Equal("gameover", g.SpriteOf("OverNode/Anim"));
        Assert.Equal("sw2-ma2", g.SpriteOf("OverNode/Icon"));
        Assert.True(g.IsShown("OverNode/ResetBtn"));
        Assert.False(g.IsShown("OverNode/NextBtn"));
        Assert.Equal(2, DataManage.Instance.GetCurLevel());
        g.Click("OverNode/ResetBtn");
        g.Wait(0.5f);
        Assert.False(g.IsShown("OverNode"));
        Assert.True(g.IsShown("Level_2/LightBtn"));
    }

    [Fact]
    public void HintOfferUnlocksByVideoThenTheHintListShowsTheText()
    {
        // The Chinese locale sets the sprite of the watch-video button and the language of the
        // hint text.
        using var g = new GameScene(lang: "zh_CN.UTF-8");
        g.OpenLevel(1);
        g.Click("TiShiBtn");
        Assert.Equal("ch_4", g.SpriteOf("TiShiNode/GuanKanBtn"));
        // Watching the video closes the offer and opens the hint list with only the first hint. It
        // also turns the bar button to "youtishi" and stores the hint flag in the saved level
        // data.
        g.Click("GuanKanBtn");
        Assert.False(g.IsShown("TiShiNode"));
        Assert.Equal("移开花瓶，拿走钱。", g.TextOf("HintNode/Grid/Hint0/Text"));
        Assert.Equal("tip1", g.SpriteOf("Hint0/Image"));
        Assert.False(g.IsShown("Hint1"));
        Assert.Equal("youtishi", g.SpriteOf("TiShiBtn"));
        Assert.True(DataManage.Instance.GetSelectLevel()[0].hint);
        g.Click("HintNode/CloseBtn");
        Assert.False(g.IsShown("HintNode"));
        // Once the hint is owned, the bar button opens the hint list straight away instead of the
        // offer.
        g.Click("TiShiBtn");
        Assert.True(g.IsShown("HintNode/Grid/Hint0"));
    }

    [Fact]
    public void Level28BulbIconGivesTheBulbOnceThenTurnsNormal()
    {
        // On level 28 the hint button first shows a bulb sprite. Its first click puts the bulb
        // item into Item0 and reverts the button to "wutishi". A second click opens the ordinary
        // offer and adds no second item.
        using var g = Level(28);
        Assert.Equal("tishidp", g.SpriteOf("TiShiBtn"));
        g.Click("TiShiBtn");
        Assert.Equal("d28-dp", g.SpriteOf("Item0/Goods"));
        Assert.Equal("wutishi", g.SpriteOf("TiShiBtn"));
        g.Click("TiShiBtn");
        Assert.True(g.IsShown("TiShiNode") && !g.IsShown("Item1"));
    }

    [Fact]
    public void ArrowsPanAWideLevelBetweenItsStops()
    {
        // The 0.3 s waits let each pan finish. Positions are compared to one decimal place.
        using var g = Level(14);
        Transform bg = g.Find("Level_14/Bg").transform;
        Assert.False(g.IsShown("LeftBtn"));
        // Pressing right twice moves Bg to 0 and then to -540, where RightBtn hides. Pressing left
        // returns to 0 and brings RightBtn back.
        g.Click("RightBtn");
        g.Wait(0.3f);
        Assert.Equal(0f, bg.localPosition.x, 1);
        Assert.True(g.IsShown("LeftBtn") && g.IsShown("RightBtn"));
        g.Click("RightBtn");
        g.Wait(0.3f);
        Assert.Equal(-540f, bg.localPosition.x, 1);
        Assert.False(g.IsShown("RightBtn"));
        g.Click("LeftBtn");
        g.Wait(0.3f);
        Assert.Equal(0f, bg.localPosition.x, 1);
        Assert.True(g.IsShown("RightBtn"));
    }

    [Fact]
    public void TapOnAContactSurfaceShowsTheEffectReusedWhenDone()
    {
        using var g = Level(1);
        // HuaPing produces no tap effect, while Hua does.
        g.Click("HuaPing");
        Assert.False(g.IsShown("ClickEffects(Clone)"));
        g.Click("Hua");
        Assert.True(g.IsShown("ClickEffects(Clone)"));
        // The effect hides itself within 0.5 s. The next tap reuses that instance: Single counts
        // inactive ClickEffects too, because of the true argument.
        g.Wait(0.5f);
        Assert.False(g.IsShown("ClickEffects(Clone)"));
        g.Click("Hua");
        Assert.True(g.IsShown("ClickEffects(Clone)"));
        Assert.Single(FrameManager.Instance.canvas.GetComponentsInChildren<ClickEffects>(true));
    }

    [Fact]
    public void AdsShowBannerInLevelsInterstitialOnOpenAndBoxOnTheResult()
    {
        using var g = new GameScene();
        Assert.False(GoogleMobileAdsMgr.Instance.BannerShown);
        // The interstitial count is read first because earlier scenes may already have raised it;
        // opening a level must add exactly one.
        int shown = GoogleMobileAdsMgr.Instance.InterstitialCount;
        g.OpenLevel(1);
        Assert.True(GoogleMobileAdsMgr.Instance.BannerShown);
        Assert.Equal(shown + 1, GoogleMobileAdsMgr.Instance.InterstitialCount);
        // On the result screen the box ad replaces the banner. Going home hides both.
        WinLevel1(g);
        Assert.True(GoogleMobileAdsMgr.Instance.BoxShown);
        Assert.False(GoogleMobileAdsMgr.Instance.BannerShown);
        g.Click("OverNode/HomeBtn");
        g.Wait(0.1f);
        Assert.True(g.IsShown("MainFrame"));
        Assert.False(GoogleMobileAdsMgr.Instance.BoxShown || GoogleMobileAdsMgr.Instance.BannerShown);
    }

    [Fact]
    public void ItemPictureShowsTheItemAndKeepsTheOldOneWhenNoneExists()
    {
        using var g = new GameScene();
        // The popup is opened directly through NodeManager, without the game flow.
        ShowNode node = NodeManager.OpenNode<ShowNode>();
        node.SetIcon("d3-zt");
        Assert.Equal("d3-zt", g.SpriteOf("ShowNode/Icon"));
        // An empty icon name leaves the earlier sprite in place.
        node.SetIcon("");
        Assert.Equal("d3-zt", g.SpriteOf("ShowNode/Icon"));
        g.Click("ShowNode/CloseBtn");
        Assert.False(g.IsShown("ShowNode"));
    }

    // Rules

    [Fact]
    public void ProgressOnlyRises()
    {
        // With progress at 5, replaying and winning level 1 still shows NextBtn but leaves
        // progress at 5.
        using var g = Level(5);
        g.Click("MenuBtn");
        g.Click("HomeBtn");
        g.Wait(0.1f);
        g.OpenLevel(1);
        WinLevel1(g);
        Assert.True(g.IsShown("OverNode/NextBtn"));
        Assert.Equal(5, DataManage.Instance.GetCurLevel());
    }

    [Fact]
    public void LockedLevelOnlyPlaysASound()
    {
        using var g = new GameScene(progress: 2);
        g.Click("StartBtn");
        // lastOneShot is cleared first, so the assertion sees only the sound from this click.
        Sound.lastOneShot = null;
        g.Click("Grid/3");
        Assert.Equal("delete", Sound.lastOneShot.name);
        // A locked entry plays "delete" but does not change the icon or the Select marker. A
        // second click still opens nothing.
        Assert.Equal("1", g.SpriteOf("LevelIcon"));
        Assert.False(g.IsShown("Grid/3/Select"));
        g.Click("Grid/3");
        g.Wait(0.5f);
        Assert.True(g.IsShown("MainFrame"));
        Assert.False(g.IsShown("Level_3"));
    }

    [Fact]
    public void IntroOpensByItselfOnceOnly()
    {
        string dir;
        using (GameScene g = new GameScene())
        {
            dir = g.DataDir;
            g.Click("StartBtn");
            // The intro runs on the first Start only; the second Start in the same run skips it.
            g.Wait(3.5f);
            g.Click("BackMainBtn");
            g.Click("StartBtn");
            Assert.False(g.IsShown("BeginNode"));
        }
        // Reopening the same data directory, or starting with progress already past the first
        // level, also skips it.
        using (GameScene again = new GameScene(dataDir: dir))
        {
            again.Click("StartBtn");
            Assert.False(again.IsShown("BeginNode"));
        }
        using (GameScene later = new GameScene(progress: 2))
        {
            later.Click("StartBtn");
            Assert.False(later.IsShown("BeginNode"));
        }
    }

    [Fact]
    public void SoundSettingsComeBackAfterARestart()
    {
        string dir;
        using (GameScene g = Level(1))
        {
            dir = g.DataDir;
            g.Click("MenuBtn");
            // The volume is set and the sound muted in one run, then checked in a new scene built
            // on the same data directory. There, both sources are muted, and both the slider and
            // Sound.volume come back as 0.3.
            g.Slide("Slider", 0.3f);
            g.Click("HomeBtn");
            g.Wait(0.1f);
            g.Click("AudioBtn");
        }
        using GameScene again = new GameScene(dataDir: dir);
        Assert.True(again.Find("AudioBtn").GetComponent<Toggle>().isOn);
        Assert.True(Music.mute && Sound.mute);
        again.OpenLevel(1);
        again.Click("MenuBtn");
        Assert.Equal(0.3f, again.Find("Slider").GetComponent<Slider>().value, 3);
        Assert.Equal(0.3f, Sound.volume, 3);
    }

    [Fact]
    public void NextAfterTheLastLevelShowsTheAlertWhoseConfirmOpensTheMainMenu()
    {
        using var g = Level(30);
        // OverFrame is called directly to force a win on the last level. The 5 s wait lets the
        // result buttons appear.
        FrameManager.Instance.CurrentFrame.OverFrame(true, "sw-ma");
        g.Wait(5f);
        // NextBtn past the last level raises the alert instead of opening a level. Confirm then
        // closes the alert, the result and the level, and shows the main frame.
        g.Click("OverNode/NextBtn");
        Assert.Equal("已完成最大关卡，是否返回主界面", g.TextOf("AlertTip/Text"));
        Assert.True(g.IsShown("Level_30"));
        g.Click("AlertTip/ConfirmBtn");
        g.Wait(0.1f);
        Assert.True(g.IsShown("MainFrame"));
        Assert.False(g.IsShown("Level_30") || g.IsShown("AlertTip") || g.IsShown("OverNode"));
    }

    [Fact]
    public void LevelOpenedFromTheLevelSelectShowsItsMenuBar()
    {
        using var g = Level(4);
        // The menu bar is cloned under the level object. After going home and opening another
        // level, exactly one MenuFrame exists, inactive ones included.
        Assert.Equal("4", g.TextOf("Level_4/MenuFrame(Clone)/LevelNum"));
        g.Click("MenuBtn");
        g.Click("HomeBtn");
        g.Wait(0.1f);
        g.OpenLevel(2);
        Assert.Equal("2", g.TextOf("Level_2/MenuFrame(Clone)/LevelNum"));
        Assert.Single(FrameManager.Instance.GetComponentsInChildren<MenuFrame>(true));
    }

    [Fact]
    public void MenuPopupHomeLeavesNoPopupOverTheMainMenu()
    {
        using var g = Level(1);
        g.Click("MenuBtn");
        // Home from the menu popup must close the popup as well as the level.
        g.Click("MenuNode/HomeBtn");
        g.Wait(0.1f);
        Assert.True(g.IsShown("MainFrame/StartBtn"));
        Assert.False(g.IsShown("MenuNode") || g.IsShown("Level_1"));
    }
}
