/*
 * Plays levels 1 to 10 from the level select through the PlayTests helpers. Level opens each level
 * on a fresh scene, and the steps are clicks, drags and engine-time waits. Over checks the result
 * screen's Anim and Icon sprites and the Next button, and after a pass it checks that the saved
 * level became n + 1. Lose expects the fail screen with the given icon, and Refused checks that an
 * object is still shown and that no result screen appeared. Since Click and Drag assert that the
 * tap reaches its object, each step also checks that its object is on screen and uncovered at that
 * moment.
 */
using System;
using Xunit;

/// <summary>
/// Levels 1 to 10 played from the level select: each win path, then the lose paths and refused
/// drops of each level, every lose path on a fresh scene.
/// </summary>
public class Levels1To10Tests : PlayTests
{
    [Fact]
    public void Level1_MovingTheVaseAndTappingTheCoinWins()
    {
        using var g = Level(1);
        // Hua, HuaPing and Qian are tapped in that order, and each must be reachable when its turn
        // comes.
        g.Click("Hua");
        g.Click("HuaPing");
        g.Click("Qian");
        Over(g, 1, "sw-ma", true);
    }

    [Fact]
    public void Level2_TappingTheLampTwiceWithThePlugOutWins()
    {
        using var g = Level(2);
        // Two LightBtn taps, with ChaTouBtn never touched, reach the pass screen.
        g.Click("LightBtn");
        g.Click("LightBtn");
        Over(g, 2, "sw-ma", true);
    }

    [Fact]
    public void Level2_ThePlugInHidesTheMoneyAndTheLampShocks()
    {
        Lose(2, "sw2-ma2", g =>
        {
            g.Click("LightBtn");
            g.Click("ChaTouBtn");
            // After LightBtn and ChaTouBtn, DingLight must be shown and Momey hidden. The second
            // LightBtn tap then ends on sw2-ma2.
            Assert.True(g.IsShown("DingLight") && !g.IsShown("Momey"));
            g.Click("LightBtn");
        });
    }

    [Fact]
    public void Level3_ThreeBricksReachTheMoney()
    {
        using var g = Level(3);
        // Each of the three rounds drags Item0 again, after the previous round's item was used on
        // Bricks.
        for (int i = 0; i < 3; i++)
        {
            g.Click("SwapBtn");
            g.Drag("Item0", "Bricks");
        }
        g.Click("MomeyBtn");
        Over(g, 3, "sw-ma", true);
    }

    [Fact]
    public void Level3_TooFewBricksMissThenTheFourthBrickLightsTheFirecracker()
    {
        Lose(3, "sw3-bzp2", g =>
        {
            g.Click("MomeyBtn");
            // MomeyBtn with no bricks placed shows neither OverNode nor PlayAnim after 1.5 s, so
            // that tap alone does not end the level. Four SwapBtn taps then end it on sw3-bzp2.
            g.Wait(1.5f);
            Assert.False(g.IsShown("OverNode"));
            Assert.False(g.IsShown("PlayAnim"));
            for (int i = 0; i < 4; i++)
                g.Click("SwapBtn");
        });
    }

    [Fact]
    public void Level4_TheTowelOnTheSocksWins()
    {
        using var g = Level(4);
        g.Click("d4-mj");
        g.Drag("Item0", "SocksBtn");
        // The pass icon here is sw4-ma3, not sw-ma.
        Over(g, 4, "sw4-ma3", true);
    }

    [Fact]
    public void Level4_BareHandOrPaperOnTheSocksLoses()
    {
        // A bare SocksBtn tap and d4-wsz's item on SocksBtn both end on sw4-ma4, each on its own
        // scene.
        Lose(4, "sw4-ma4", g => g.Click("SocksBtn"));
        Lose(4, "sw4-ma4", g => { g.Click("d4-wsz"); g.Drag("Item0", "SocksBtn"); });
    }

    [Fact]
    public void Level5_PushingThePotThreeTimesBreaksItOverTheMoney()
    {
        using var g = Level(5);
        // Three Pot taps 0.3 s apart, then 1.5 s, must leave Pot gone before MomeyBtn can be
        // tapped.
        for (int i = 0; i < 3; i++)
        {
            g.Click("Pot");
            g.Wait(0.3f);
        }
        g.Wait(1.5f);
        Assert.False(g.IsShown("Pot"));
        g.Click("MomeyBtn");
        Over(g, 5, "sw-ma", true);
    }

    [Fact]
    public void Level5_PlayingGetsTheScolding()
    {
        // PlayBtn alone ends on sw5-ma3.
        Lose(5, "sw5-ma3", g => g.Click("PlayBtn"));
    }

    [Fact]
    public void Level6_GreaseTripsDadThenTheTowelWipesItAndTheMoneyWins()
    {
        using var g = Level(6);
        g.Click("d6-mj");
        g.Drag("Item0", "TriggerZone");
        // d6-mj's item is refused by TriggerZone at first and stays as Item0 until d6-you's item
        // and GuiMenBtn have been used.
        Refused(g, "Item0");
        g.Click("d6-you");
        g.Drag("Item1", "TriggerZone");
        g.Click("GuiMenBtn");
        g.Wait(2.5f);
        // After GuiMenBtn and 2.5 s, the same Item0 is now taken by TriggerZone. Another 2.5 s
        // passes before MomeyBtn.
        g.Drag("Item0", "TriggerZone");
        g.Wait(2.5f);
        g.Click("MomeyBtn");
        Over(g, 6, "sw-ma", true);
    }

    [Fact]
    public void Level6_DadWithoutGreaseOrGreaseLeftOnTheFloorCatchesThePlayer()
    {
        // In the first path d6-you's item comes after GuiMenBtn and is refused by UnTrigger, so
        // MomeyBtn ends on sw6-ma3. In the second, d6-you's item reaches TriggerZone before
        // GuiMenBtn and nothing follows it, which also ends on sw6-ma3.
        Lose(6, "sw6-ma3", g =>
        {
            g.Click("GuiMenBtn");
            g.Wait(2.5f);
            g.Click("d6-you");
            g.Drag("Item0", "UnTrigger");
            Refused(g, "Item0");
            g.Click("MomeyBtn");
        });
        Lose(6, "sw6-ma3", g =>
        {
            g.Click("d6-you");
            g.Drag("Item0", "TriggerZone");
            g.Click("GuiMenBtn");
            g.Wait(2.5f);
            g.Click("MomeyBtn");
        });
    }

    [Fact]
    public void Level7_TheRockPushedAsideIntoTheBinKeepsTheLidDown()
    {
        using var g = Level(7);
        // d7-st is tapped twice, 0.3 s apart, before its item goes into LaJiTong. LaJiTong/Rock
        // must then be shown before the LaJiTong and Momey taps.
        g.Click("d7-st");
        g.Wait(0.3f);
        g.Click("d7-st");
        g.Drag("Item0", "LaJiTong");
        Assert.True(g.IsShown("LaJiTong/Rock"));
        g.Click("LaJiTong");
        g.Click("Momey");
        Over(g, 7, "sw-ma", true);
    }

    [Fact]
    public void Level7_TheEmptyBinLidGivesThePlayerAway()
    {
        // A LaJiTong tap alone ends on sw3-bzp2. In the second scene d7-ys's item is refused by
        // LaJiTong and taken by GuiMenBtn0, which shows Guimen, and Momey then ends on sw3-bzp2
        // too.
        Lose(7, "sw3-bzp2", g => g.Click("LaJiTong"));
        Lose(7, "sw3-bzp2", g =>
        {
            g.Click("d7-ys");
            g.Drag("Item0", "LaJiTong");
            Refused(g, "Item0");
            g.Drag("Item0", "GuiMenBtn0");
            Assert.True(g.IsShown("Guimen"));
            g.Click("Momey");
        });
    }

    [Fact]
    public void Level8_TorchThenCakeOnTheFirstZoneFreesTheMoney()
    {
        using var g = Level(8);
        g.Click("d8-sd");
        g.Click("d8-szg");
        g.Drag("Item1", "TriggerZone");
        // With both items held, Item1 is refused by TriggerZone. Item0 must go to TriggerZone
        // first, then Item1 to Trigger, with 4.5 s before MomeyBtn.
        Refused(g, "Item1");
        g.Drag("Item0", "TriggerZone");
        g.Drag("Item1", "Trigger");
        g.Wait(4.5f);
        g.Click("MomeyBtn");
        Over(g, 8, "sw-ma", true);
    }

    [Fact]
    public void Level8_TheCheeseOrTheSecondZoneLoses()
    {
        // CheeseBtn alone ends on sw5-ma3. Using TriggerZone1 and Trigger1 instead, with each item
        // dragged as Item0 right after it is taken, ends on sw3-bzp2.
        Lose(8, "sw5-ma3", g => g.Click("CheeseBtn"));
        Lose(8, "sw3-bzp2", g =>
        {
            g.Click("d8-sd");
            g.Drag("Item0", "TriggerZone1");
            g.Click("d8-szg");
            g.Drag("Item0", "Trigger1");
        });
    }

    [Fact]
    public void Level9_TheBananaSendsDadAwayFromTheMoney()
    {
        using var g = Level(9);
        g.Click("d9-xj");
        g.Drag("Item0", "Playbb");
        g.Wait(4f);
        g.Click("d9-mg");
        g.Drag("Item0", "trigger");
        // d9-xj's item on Playbb and 4 s come first. d9-mg's item is then refused by trigger and
        // stays shown, and MomeyBtn passes.
        Refused(g, "Item0");
        g.Click("MomeyBtn");
        Over(g, 9, "sw-ma", true);
    }

    [Fact]
    public void Level9_TheMushroomOrTheGumLoses()
    {
        // d9-mg's or d9-kxt's item given straight to Playbb loses, on sw9-bb3 and sw9-bb6
        // respectively.
        Lose(9, "sw9-bb3", g => { g.Click("d9-mg"); g.Drag("Item0", "Playbb"); });
        Lose(9, "sw9-bb6", g => { g.Click("d9-kxt"); g.Drag("Item0", "Playbb"); });
    }

    [Fact]
    public void Level10_BowlsPutAwayTwoAtATimeUncoverTheMoney()
    {
        using var g = Level(10);
        g.Click("WanJiaBtn");
        g.Click("WanJiaBtn");
        g.Click("WanJiaBtn");
        g.Click("WanGuiMenBtn");
        g.Click("WanGuiMenBtn");
        // Three WanJiaBtn taps, two WanGuiMenBtn taps and 4.6 s must leave WanGui/Wan1 shown. Two
        // more WanJiaBtn taps then let MomeyBtn be tapped.
        g.Wait(4.6f);
        Assert.True(g.IsShown("WanGui/Wan1"));
        g.Click("WanJiaBtn");
        g.Click("WanJiaBtn");
        g.Click("MomeyBtn");
        Over(g, 10, "sw-ma", true);
    }

    [Fact]
    public void Level10_ThirdBowlInHandLoses()
    {
        // Four WanJiaBtn taps in a row, with no WanGuiMenBtn tap between them, end on sw6-ma3.
        Lose(10, "sw6-ma3", g =>
        {
            for (int i = 0; i < 4; i++)
                g.Click("WanJiaBtn");
        });
    }
}
