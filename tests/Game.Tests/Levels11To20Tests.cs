/*
 * Plays levels 11 to 20 through the PlayTests helpers. Level gives a fresh scene at that level,
 * and the steps are clicks, drags and waits in engine time. Over then checks the result screen's
 * Anim and Icon sprites and the Next button, and after a pass it checks that the saved level
 * became n + 1. Lose runs one path on its own scene. Refused waits, then asserts that no result
 * screen is up and that the named object is still shown. Each Click and Drag also fails the test
 * if its object is inactive or a mask or popup takes the tap, so the order of steps is checked as
 * well.
 */
using System;
using Xunit;

/// <summary>
/// Levels 11 to 20 played from the level select: each win path, then the lose paths and refused
/// drops of each level, every path on a fresh scene.
/// </summary>
public class Levels11To20Tests : PlayTests
{
    [Fact]
    public void Level11_ThreeSpicesBlowUpTheFishThenItsMoneyWins()
    {
        using var g = Level(11);
        g.Click("LaJiao");
        g.Click("JieMo");
        g.Click("FuTeJia");
        g.Drag("Item0", "Fugu");
        g.Drag("Item1", "Fugu");
        g.Drag("Item2", "Fugu");
        // After the third drop, Fugu's sprite must read sw11-ht3, which proves that all three
        // drops took effect before Fugu is tapped.
        Assert.Equal("sw11-ht3", g.SpriteOf("Fugu"));
        // The first tap on Fugu must leave no Mask up. The second tap comes only after 1.1 s of
        // engine time, so the pass needs two separate taps.
        g.Click("Fugu");
        Assert.False(g.IsShown("Mask"));
        g.Wait(1.1f);
        g.Click("Fugu");
        Over(g, 11, "sw-ma", true);
    }

    [Fact]
    public void Level12_IncenseInThePitThenTheFanBlowsTheHairOffTheMoney()
    {
        using var g = Level(12);
        g.Click("HuaXiang");
        g.Drag("Item0", "Pits");
        // The FengShanBtn item is dragged as Item0 again because the first Item0 was used in Pits.
        // The 2.6 s wait runs before Momey may be tapped.
        g.Click("FengShanBtn");
        g.Drag("Item0", "Socket");
        g.Wait(2.6f);
        g.Click("Momey");
        Over(g, 12, "sw-ma", true);
    }

    [Fact]
    public void Level12_MoneyWithoutIncenseLosesAndItemsWorkOnTheirOwnZoneOnly()
    {
        Lose(12, "sw3-bzp2", g =>
        {
            g.Click("FengShanBtn");
            g.Click("HuaXiang");
            g.Drag("Item0", "Pits");
            g.Drag("Item1", "Socket");
            // Both wrong-zone drops must leave Item0 and Item1 shown. Only then does Item0 reach
            // Socket, so the lose comes from the Momey tap with nothing placed in Pits.
            Assert.True(g.IsShown("Item0") && g.IsShown("Item1"));
            g.Drag("Item0", "Socket");
            g.Wait(2.6f);
            g.Click("Momey");
        });
    }

    [Fact]
    public void Level13_BoxesPassedByMumGoAheadOfHerUntilSheReachesTheMoney()
    {
        using var g = Level(13);
        g.Click("MuXiang0");
        // A click on MuXiang0 before the 4 s wait leaves it on screen, so the box is taken only by
        // the click after the wait.
        Assert.True(g.IsShown("MuXiang0"));
        g.Wait(4f);
        g.Click("MuXiang0");
        g.Drag("Item0", "d13-xz");
        g.Wait(4f);
        g.Click("MuXiang1");
        g.Drag("Item0", "d13-xz");
        g.Wait(8f);
        // With both boxes placed and 8 s passed, Playmm must be gone before the result screen is
        // checked.
        Assert.False(g.IsShown("Playmm"));
        Over(g, 13, "sw-ma", true);
    }

    [Fact]
    public void Level13_AMissingBoxDropsMumInTheWater()
    {
        // The first path gives no input for 9 s. The second places only MuXiang0, at 4.1 s, and
        // asserts Playmm's sprite itself. Both end on sw13-ma6.
        Lose(13, "sw13-ma6", g => g.Wait(9f));
        Lose(13, "sw13-ma6", g =>
        {
            g.Wait(4.1f);
            g.Click("MuXiang0");
            g.Drag("Item0", "d13-xz");
            g.Wait(9f);
            Assert.Equal("sw13-ma6", g.SpriteOf("Playmm"));
        });
    }

    [Fact]
    public void Level14_BellOnTheBoySendsTheCowOffThenThePillowHidesTheMoney()
    {
        using var g = Level(14);
        g.Click("LingJinBtn");
        g.Drag("Item0", "Playbb");
        g.Wait(3.1f);
        // 3.1 s after the drop on Playbb, Niu must be gone. Only then are the ZhenTou steps inside
        // Panel played.
        Assert.False(g.IsShown("Niu"));
        g.Click("ZhenTouBtn");
        g.Click("Panel/ZhenTou");
        g.Click("Panel/MomeyBtn");
        Over(g, 14, "sw-ma", true);
    }

    [Fact]
    public void Level14_TheCowRunsOrTheThirdWhistleTakesTheBoy()
    {
        // NiuBtn and 2.6 s end on sw5-ma3. In the second path Playbb is clicked twice at once,
        // then once after each 1.1 s wait, and must still be shown before its last click, which
        // with 3.1 s ends on sw14-bb2.
        Lose(14, "sw5-ma3", g =>
        {
            g.Click("NiuBtn");
            g.Wait(2.6f);
        });
        Lose(14, "sw14-bb2", g =>
        {
            g.Click("Playbb");
            g.Click("Playbb");
            g.Wait(1.1f);
            g.Click("Playbb");
            g.Wait(1.1f);
            Assert.True(g.IsShown("Playbb"));
            g.Click("Playbb");
            g.Wait(3.1f);
        });
    }

    [Fact]
    public void Level15_TheDolphinAfterTwoSharksBringsTheMoney()
    {
        using var g = Level(15);
        g.Wait(4.1f);
        // No input is given. After 4.1 s ShaYuMomey must be shown, and after 18 s more MomeyBtn
        // must be tappable, so this pass depends only on engine time.
        Assert.True(g.IsShown("ShaYuMomey"));
        g.Wait(18f);
        g.Click("MomeyBtn");
        Over(g, 15, "sw-ma", true);
    }

    [Fact]
    public void Level15_TheSharkBites()
    {
        Lose(15, "sw15-sy9", g =>
        {
            g.Wait(4.1f);
            // ShaYuBtn is tapped at the same 4.1 s mark at which the pass path finds ShaYuMomey
            // shown, and it ends on sw15-sy9.
            g.Click("ShaYuBtn");
        });
    }

    [Fact]
    public void Level16_CandleOnTheBombBlowsOutTheMoney()
    {
        using var g = Level(16);
        g.Click("CandleBtn");
        g.Drag("Item0", "Bomb");
        // MomeyBtn is hidden right after the drop on Bomb and can be tapped only after 1.1 s.
        // Tapping it earlier would fail the Click assert.
        Assert.False(g.IsShown("MomeyBtn"));
        g.Wait(1.1f);
        g.Click("MomeyBtn");
        Over(g, 16, "sw-ma", true);
    }

    [Fact]
    public void Level16_CandleOnTheCannonFires()
    {
        Lose(16, "sw3-bzp2", g =>
        {
            g.Click("CandleBtn");
            g.Drag("Item0", "Cannon");
            g.Wait(3.6f);
        });
    }

    [Fact]
    public void Level17_HelmetThenTheDoorOpensOnTheMoney()
    {
        using var g = Level(17);
        g.Click("HelmetBtn");
        g.Drag("Item0", "TriggerZone");
        g.Click("GuiMenBtn");
        // Right after the first GuiMenBtn tap, GuiMen is hidden. The second tap comes after 3 s,
        // and MomeyBtn follows it.
        Assert.False(g.IsShown("GuiMen"));
        g.Wait(3f);
        g.Click("GuiMenBtn");
        g.Click("MomeyBtn");
        Over(g, 17, "sw-ma", true);
    }

    [Fact]
    public void Level17_CokeOrTheDoorWithoutHelmetLoseAndCokeAfterTheHelmetIsRefused()
    {
        // Each path has its own scene. CokeBtn's item on TriggerZone ends on sw6-ma3, and
        // GuiMenBtn with no helmet ends on sw17-ma7. With HelmetBtn's item in TriggerZone,
        // CokeBtn's item must stay shown on Trigger with no result after 5 s.
        Lose(17, "sw6-ma3", g =>
        {
            g.Click("CokeBtn");
            g.Drag("Item0", "TriggerZone");
        });
        Lose(17, "sw17-ma7", g => g.Click("GuiMenBtn"));
        using var r = Level(17);
        r.Click("HelmetBtn");
        r.Click("CokeBtn");
        r.Drag("Item0", "TriggerZone");
        r.Drag("Item1", "Trigger");
        Refused(r, "Item1", 5f);
    }

    [Fact]
    public void Level18_ChainsawFellsTheTreeThenTheMoneyWins()
    {
        using var g = Level(18);
        g.Click("DjBtn");
        g.Drag("Item0", "Tree");
        g.Click("MomeyBtn");
        g.Wait(4f);
        // The first MomeyBtn tap, right after the drop on Tree, must not end the level within 4 s.
        // Only the second tap brings the pass screen.
        Assert.False(g.IsShown("OverNode"));
        g.Click("MomeyBtn");
        Over(g, 18, "sw-ma", true);
    }

    [Fact]
    public void Level18_AxeOnTheTreeOrTheCarOnTheRopeLose()
    {
        // FtBtn's item on Tree ends on sw6-ma3 after 3.5 s, and CarBtn alone ends on sw3-bzp2.
        Lose(18, "sw6-ma3", g =>
        {
            g.Click("FtBtn");
            g.Drag("Item0", "Tree");
            g.Wait(3.5f);
        });
        Lose(18, "sw3-bzp2", g => g.Click("CarBtn"));
        // The chainsaw does not cut the rope; the axe does, and the car then leaves the tree.
        using var r = Level(18);
        r.Click("DjBtn");
        r.Click("FtBtn");
        r.Drag("Item0", "Rope");
        r.Drag("Item1", "Rope");
        r.Click("CarBtn");
        // With both items on Rope, the 5 s after CarBtn must bring no result screen and must leave
        // Item0 shown.
        Refused(r, "Item0", 5f);
    }

    [Fact]
    public void Level19_ArrowInTheCoffinThenChainOnTheBoyThenShootHim()
    {
        using var g = Level(19);
        g.Click("GongJianBtn");
        g.Drag("Item0", "Coffin");
        g.Wait(0.6f);
        // After 0.6 s, Item0's Goods sprite must have become d19-gong, so the drop on Coffin
        // changed what Item0 carries before it goes to Playbb.
        Assert.Equal("d19-gong", g.SpriteOf("Item0/Goods"));
        // Coffin is tapped twice, then Chains. Item1 and then Item0 go to Playbb, and 0.6 s passes
        // before MomeyBtn.
        g.Click("Coffin");
        g.Click("Coffin");
        g.Click("Chains");
        g.Drag("Item1", "Playbb");
        g.Drag("Item0", "Playbb");
        g.Wait(0.6f);
        g.Click("MomeyBtn");
        Over(g, 19, "sw-ma", true);
    }

    [Fact]
    public void Level19_OpeningTheWholeCoffinLosesAndASpentCoffinOrBowIsRefused()
    {
        // Tapping Coffin at once ends on sw5-ma3. In the second scene, after the Target and Coffin
        // drops and taps, Item0's Goods sprite must still be GongJianBtn. Coffin must still be
        // shown with no result after 5 s.
        Lose(19, "sw5-ma3", g => g.Click("Coffin"));
        using var r = Level(19);
        r.Click("GongJianBtn");
        r.Drag("Item0", "Target");
        r.Wait(0.6f);
        r.Drag("Item0", "Coffin");
        r.Click("Target");
        r.Drag("Item0", "Coffin");
        r.Wait(0.6f);
        r.Click("Coffin");
        r.Drag("Item0", "Coffin");
        Assert.Equal("GongJianBtn", r.SpriteOf("Item0/Goods"));
        Refused(r, "Coffin", 5f);
    }

    [Fact]
    public void Level20_ThirdFormMeetsThePaintAndKnocksTheMoneyDown()
    {
        using var g = Level(20);
        // AnimalBtn is tapped twice, 0.6 s apart, before YouQiBtn's item reaches Trees. 1.6 s then
        // passes before MomeyBtn.
        g.Click("AnimalBtn");
        g.Wait(0.6f);
        g.Click("AnimalBtn");
        g.Wait(0.6f);
        g.Click("YouQiBtn");
        g.Drag("Item0", "Trees");
        g.Wait(1.6f);
        g.Click("MomeyBtn");
        Over(g, 20, "sw-ma", true);
    }

    [Fact]
    public void Level20_RopeOrLadderLoseUntilTheMoneyIsDown()
    {
        // HongShengBtn's or FuTiBtn's item on Trees at the start each ends on sw6-ma3. In the
        // third scene YouQiBtn's item goes first and AnimalBtn is tapped twice, and FuTiBtn's item
        // on Trees must then stay shown with no result after 5 s.
        Lose(20, "sw6-ma3", g =>
        {
            g.Click("HongShengBtn");
            g.Drag("Item0", "Trees");
        });
        Lose(20, "sw6-ma3", g =>
        {
            g.Click("FuTiBtn");
            g.Drag("Item0", "Trees");
        });
        using var r = Level(20);
        r.Click("YouQiBtn");
        r.Drag("Item0", "Trees");
        r.Click("AnimalBtn");
        r.Wait(0.6f);
        r.Click("AnimalBtn");
        r.Wait(1.6f);
        r.Click("FuTiBtn");
        r.Drag("Item0", "Trees");
        Refused(r, "Item0", 5f);
    }
}
