/*
 * Checks shared UI pieces, each on a fresh GameScene: a frame that fails to load, the alert tip,
 * the pool registry, tab groups and radio buttons. The tests call the managers directly or build
 * components on new GameObjects, then drive them with EngineLoop.Click and engine-time waits.
 * Destroyed engine objects are checked with == null, which Unity's equality reports as true.
 */
using PoolManagerNs;
using UnityEngine;
using Xunit;

public class PopupTests
{
    [Fact]
    public void ScreenThatCannotLoadStaysOnTheCurrentOneAndShowsASimpleTip()
    {
        using (GameScene g = new GameScene())
        {
            // Opening a frame named Nope must leave MainFrame shown and bring up a SimpleTip
            // within 0.1 s. 2 s later the tip must be gone.
            FrameManager.Instance.OpenFrame("Nope");
            g.Wait(0.1f);
            Assert.True(g.IsShown("MainFrame"));
            Assert.Equal("加载界面失败", g.TextOf("SimpleTip/Text"));
            g.Wait(2f);
            Assert.False(g.IsShown("SimpleTip"));
        }
    }

    [Fact]
    public void AlertConfirmRunsItsActionAndCloses()
    {
        using (GameScene g = new GameScene())
        {
            bool ran = false;
            // The confirm action sets ran, and the 0.1 s wait after the click comes before the tip
            // must be gone.
            TipManager.Instance.OpenTip(TipType.AlertTip, "Back?", 0, () => ran = true);
            Assert.Equal("Back?", g.TextOf("AlertTip/Text"));
            g.Click("AlertTip/ConfirmBtn");
            g.Wait(0.1f);
            Assert.True(ran);
            Assert.False(g.IsShown("AlertTip"));
        }
    }

    [Fact]
    public void PoolsAreKeptByNameUntilDestroyedOrCleared()
    {
        using (GameScene g = new GameScene())
        {
            PoolEntity a = PoolManager.CreatePoolEntity<PoolEntity>("PoolA");
            PoolEntity b = PoolManager.CreatePoolEntity<PoolEntity>("PoolB");
            // A second create under PoolA returns the same entity. After DestroyPool, a new create
            // gives a different one.
            Assert.Same(a, PoolManager.CreatePoolEntity<PoolEntity>("PoolA"));
            PoolManager.DestroyPool("PoolA");
            Assert.True(a == null);
            PoolEntity again = PoolManager.CreatePoolEntity<PoolEntity>("PoolA");
            Assert.NotSame(a, again);
            // A pool whose object went with its scene is made again under the same name.
            Object.DestroyImmediate(b.gameObject);
            b = PoolManager.CreatePoolEntity<PoolEntity>("PoolB");
            Assert.True(b != null);
            GameObject go = new GameObject("PoolC");
            // The GameObject overload makes a fresh entity on go even after the first one on it
            // was destroyed.
            Object.DestroyImmediate(PoolManager.CreatePoolEntity<PoolEntity>(go));
            Assert.True(PoolManager.CreatePoolEntity<PoolEntity>(go) != null);
            // Clear destroys the pools still held, so again and b compare equal to null and
            // neither name is on screen.
            PoolManager.Clear();
            Assert.True(again == null && b == null);
            Assert.False(g.IsShown("PoolA") || g.IsShown("PoolB"));
        }
    }

    [Fact]
    public void ClickingATabShowsItsPageAndHidesThePreviousOne()
    {
        using (GameScene g = new GameScene())
        {
            TabPageGroup group = new GameObject("Tabs").AddComponent<TabPageGroup>();
            AddTab(group, "TabA", true);
            Tab b = AddTab(group, "TabB", false);
            // The 0.1 s wait lets the group show the page and background of TabA, the tab marked
            // isOn, and hide those of TabB.
            g.Wait(0.1f);
            Assert.True(g.IsShown("TabAPage") && g.IsShown("TabABg"));
            Assert.False(g.IsShown("TabBPage") || g.IsShown("TabBBg"));
            EngineLoop.Click(b.gameObject);
            Assert.True(g.IsShown("TabBPage") && g.IsShown("TabBBg"));
            Assert.False(g.IsShown("TabAPage") || g.IsShown("TabABg"));
        }
    }

    /// <summary>
    /// Builds a tab under group with its own page and background objects, named from the tab's
    /// name.
    /// </summary>
    static Tab AddTab(TabPageGroup group, string name, bool isOn)
    {
        Tab tab = new GameObject(name).AddComponent<Tab>();
        tab.transform.SetParent(group.transform);
        tab.isOn = isOn;
        tab.tabPageGroup = group;
        tab.targetPage = new GameObject(name + "Page");
        tab.selectBackground = new GameObject(name + "Bg");
        return tab;
    }

    [Fact]
    public void ClearedRadioButtonTurnsOffAndIgnoresClicks()
    {
        using (GameScene g = new GameScene())
        {
            RadioButton radio = new GameObject("Radio").AddComponent<RadioButton>();
            int changes = 0;
            radio.onValueChange = (isOn) => changes++;
            g.Wait(0.1f);
            // The first click counts one change and sets isTrue. After Clear, the click changes
            // nothing: isTrue is false and the CanvasGroup alpha is 0.
            EngineLoop.Click(radio.gameObject);
            Assert.True(radio.isTrue);
            radio.Clear();
            EngineLoop.Click(radio.gameObject);
            Assert.False(radio.isTrue);
            Assert.Equal(1, changes);
            Assert.Equal(0f, radio.GetComponent<CanvasGroup>().alpha);
        }
    }
}
