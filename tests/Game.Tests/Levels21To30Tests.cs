/*
 * Plays levels 21 to 30 from the level select through the PlayTests helpers. Level gives a fresh
 * scene at that level, and the steps are clicks, drags and engine-time waits. Over asserts the
 * result screen's Anim and Icon sprites and the Next button, and after a pass it asserts that the
 * saved level is n + 1. The lose paths here mostly open their own scenes in using blocks and call
 * Over without pass, which runs the same checks as Lose. Some paths stop without a result check
 * and assert instead that a dropped item is still shown or that an object has not appeared.
 */
using Xunit;

/// <summary>
/// Levels 21 to 30 played from the level select: each win path, then the lose paths and refused
/// drops of each level.
/// </summary>
public class Levels21To30Tests : PlayTests
{
    [Fact]
    public void Level21_HatOnMumAndPlayerAt0_1MovesThePictureOffTheMoney()
    {
        using var g = Level(21);
        g.Click("d21-mz");
        g.Drag("Item0", "Playmm");
        g.Click("UpBtn");
        g.Click("UpBtn");
        g.Click("DownBtn");
        // Two UpBtn taps and one DownBtn tap leave Playmm's sprite as 0_1. With d21-mz's item
        // already given, Momey passes 1.2 s later.
        Assert.Equal("0_1", g.SpriteOf("Playmm"));
        g.Wait(1.2f);
        g.Click("Momey");
        Over(g, 21, "sw-ma", true);
    }

    [Fact]
    public void Level21_MoneyWaitsForHatAndPlayer()
    {
        using var g = Level(21);
        g.Click("UpBtn");
        g.Click("UpBtn");
        g.Click("DownBtn");
        g.Wait(1f);
        g.Click("Momey");
        g.Wait(3f);
        // Without d21-mz's item, the same moves and a Momey tap must bring no result screen within
        // 3 s.
        Assert.False(g.IsShown("OverNode"));
        // A hat given while the player is already at 0_1 moves the picture at once.
        g.Click("d21-mz");
        g.Drag("Item0", "Playmm");
        g.Wait(1.2f);
        g.Click("Momey");
        Over(g, 21, "sw-ma", true);
    }

    [Fact]
    public void Level22_NetTheTurtleAndGiveItToTheDinosaur()
    {
        using var g = Level(22);
        g.Click("d22-yw");
        g.Drag("Item0", "d22-wg");
        g.Wait(2.5f);
        // After d22-yw's item is dropped on d22-wg and 2.5 s passes, Item0's Goods sprite must be
        // d22-wg, and that same slot then goes to Dinosaur.
        Assert.Equal("d22-wg", g.SpriteOf("Item0/Goods"));
        g.Drag("Item0", "Dinosaur");
        g.Wait(1.5f);
        g.Click("Momey");
        Over(g, 22, "sw-ma", true);
    }

    [Fact]
    public void Level22_NetOnTheOctopusLoses_StickAndWrongDropsDoNot()
    {
        using (var g = Level(22))
        {
            g.Click("d22-yw");
            g.Drag("Item0", "sw22-zy");
            // d22-yw's item on sw22-zy ends on sw22-ma5.
            Over(g, 22, "sw22-ma5");
        }
        using (var g = Level(22))
        {
            g.Click("d22-yw");
            g.Click("d22-mg");
            g.Drag("Item0", "Dinosaur");
            // This scene checks drops with no ending. Item0 is refused by Dinosaur and Item1 by
            // d22-wg, and Item1 is then taken by Dinosaur. Even so, Momey must still be hidden
            // after 3 s.
            Assert.True(g.IsShown("Item0"));
            g.Drag("Item1", "d22-wg");
            Assert.True(g.IsShown("Item1"));
            g.Drag("Item1", "Dinosaur");
            Assert.False(g.IsShown("Item1"));
            g.Wait(3f);
            Assert.False(g.IsShown("Momey"));
        }
    }

    [Fact]
    public void Level23_HelmetedBlindKidWalksLeftThenMumHammersTheCrack()
    {
        using var g = Level(23);
        g.Click("d23-tk");
        g.Click("d23-yz");
        g.Click("d23-cz");
        g.Drag("Item2", "Playmm");
        // Item2 is refused by Playmm at the start and stays shown. It is accepted only after Item0
        // and Item1 reach Playbb and LieFeng shows 2.5 s later, and Keng/Momey follows 2 s after
        // that.
        Assert.True(g.IsShown("Item2"));
        g.Drag("Item0", "Playbb");
        g.Drag("Item1", "Playbb");
        g.Wait(2.5f);
        Assert.True(g.IsShown("LieFeng"));
        g.Drag("Item2", "Playmm");
        g.Wait(2f);
        g.Click("Keng/Momey");
        Over(g, 23, "sw-ma", true);
    }

    [Fact]
    public void Level23_BlindKidLosesLeftWithoutHelmetAndRightEitherWay()
    {
        // The kid reaches the left wall 1 s after the level opens, then the right one at 3 s.
        using (var g = Level(23))
        {
            // With no wait, d23-yz's item alone ends on sw23-bb5.
            g.Click("d23-yz");
            g.Drag("Item0", "Playbb");
            Over(g, 23, "sw23-bb5");
        }
        using (var g = Level(23))
        {
            // At 1 s the same single item is given, and the 2 s wait after it ends the level on
            // sw23-bb5.
            g.Wait(1f);
            g.Click("d23-yz");
            g.Drag("Item0", "Playbb");
            g.Wait(2f);
            Over(g, 23, "sw23-bb5");
        }
        using (var g = Level(23))
        {
            // At 1 s both items go to Playbb, yet after 2 s LieFeng is not shown and the level
            // ends on sw23-bb5, unlike the pass path where the items are given at once.
            g.Wait(1f);
            g.Click("d23-tk");
            g.Click("d23-yz");
            g.Drag("Item0", "Playbb");
            g.Drag("Item1", "Playbb");
            g.Wait(2f);
            Assert.False(g.IsShown("LieFeng"));
            Over(g, 23, "sw23-bb5");
        }
    }

    [Fact]
    public void Level24_CrossbowLoadedAtTheDrumShootsTheCoffinThenOpenIt()
    {
        using var g = Level(24);
        g.Click("Lid1");
        g.Click("d24-gong");
        g.Drag("Item0", "YouTong");
        g.Drag("Item0", "YouTong");
        // Lid1 is tapped first, and d24-gong's item needs two drops on YouTong before its Goods
        // sprite reads d24-gj. Only then is it dropped on Coffin.
        Assert.Equal("d24-gj", g.SpriteOf("Item0/Goods"));
        g.Drag("Item0", "Coffin");
        g.Wait(1.5f);
        g.Click("Lid");
        g.Click("Momey");
        Over(g, 24, "sw-ma", true);
    }

    [Fact]
    public void Level24_OpeningTheCoffinUnshotOrShotStraightLoses()
    {
        using (var g = Level(24))
        {
            // Tapping Lid first ends on sw5-ma3.
            g.Click("Lid");
            Over(g, 24, "sw5-ma3");
        }
        using (var g = Level(24))
        {
            g.Click("Lid1");
            g.Click("d24-gong");
            // Dropping d24-gong's item on Coffin without the YouTong drops also ends on sw5-ma3
            // once Lid is tapped.
            g.Drag("Item0", "Coffin");
            g.Wait(1.5f);
            g.Click("Lid");
            Over(g, 24, "sw5-ma3");
        }
    }

    [Fact]
    public void Level25_PlugTheDrainRunToiletAndTapThenTapTheWallTwice()
    {
        using var g = Level(25);
        g.Click("WallyBtn");
        g.Wait(1.5f);
        g.Click("d25-sz");
        g.Click("d25-sz");
        // WallyBtn is tapped once and 1.5 s passes before the two d25-sz items are taken. Item0
        // goes into DiLou, while Item1 is refused by UnTrigger and stays shown.
        g.Drag("Item0", "DiLou");
        g.Drag("Item1", "UnTrigger");
        Assert.True(g.IsShown("Item1"));
        // ToiletBtn, then FaucetBtn, then 2 s, then two WallyBtn taps reach the pass screen.
        g.Click("ToiletBtn");
        g.Click("FaucetBtn");
        g.Wait(2f);
        g.Click("WallyBtn");
        g.Click("WallyBtn");
        Over(g, 25, "sw-ma", true);
    }

    [Fact]
    public void Level25_PlugInTheToiletLoses()
    {
        using var g = Level(25);
        g.Click("d25-sz");
        // d25-sz's item in Toilet ends on sw5-ma3 after 3.5 s.
        g.Drag("Item0", "Toilet");
        g.Wait(3.5f);
        Over(g, 25, "sw5-ma3");
    }

    [Fact]
    public void Level26_MagnetDownsTheGuardsKeyOpensTheDoorArrowPopsTheBalloon()
    {
        using var g = Level(26);
        g.Click("d26-ct");
        g.Drag("Item0", "ShaFa");
        g.Wait(1.2f);
        g.Drag("Item0", "Magnets");
        g.Wait(2f);
        // d26-ct's item goes to ShaFa first. After 1.2 s the next Item0 goes to Magnets, and 2 s
        // later GuardDown must be shown before Item1 reaches Door.
        Assert.True(g.IsShown("GuardDown"));
        g.Drag("Item1", "Door");
        g.Click("d26-jian");
        // d26-jian's item goes to QiQiu after the Door drop, and the money is tapped under
        // DoorOpen.
        g.Drag("Item0", "QiQiu");
        g.Click("DoorOpen/Momey");
        Over(g, 26, "sw-ma", true);
    }

    [Fact]
    public void Level26_TouchingAStandingGuardLoses_KeyOnlyOpensTheDoor()
    {
        using (var g = Level(26))
        {
            // Tapping Guard at once ends on sw26-qs2.
            g.Click("Guard");
            Over(g, 26, "sw26-qs2");
        }
        using (var g = Level(26))
        {
            g.Click("d26-ct");
            g.Drag("Item0", "ShaFa");
            g.Wait(1.2f);
            g.Drag("Item1", "ShaFa");
            // After the ShaFa drop, Item1 is refused by ShaFa and stays shown. Item1 on Door
            // without the Magnets drop ends on sw26-qs2.
            Assert.True(g.IsShown("Item1"));
            g.Drag("Item1", "Door");
            Over(g, 26, "sw26-qs2");
        }
    }

    [Fact]
    public void Level27_PoleInTheShutCabinetBirdFedThenTheLadder()
    {
        using var g = Level(27);
        // Each item is taken and used before the next one, so each is dragged as Item0: first to
        // GuiziZone, then NiaoShiZone, then TiZiZone. 2.5 s later the pass screen comes.
        g.Click("d27-yg");
        g.Drag("Item0", "GuiziZone");
        g.Click("d27-ns");
        g.Drag("Item0", "NiaoShiZone");
        g.Click("d27-tz");
        g.Drag("Item0", "TiZiZone");
        g.Wait(2.5f);
        Over(g, 27, "sw-ma", true);
    }

    [Fact]
    public void Level27_LadderWithTheBirdOrWithoutThePoleLoses_OpenDoorRefusesThePole()
    {
        using (var g = Level(27))
        {
            g.Click("GuiMen");
            g.Click("d27-yg");
            g.Drag("Item0", "GuiziZone");
            // With GuiMen tapped first, d27-yg's item is refused by GuiziZone and stays as Item0,
            // so d27-tz's item is Item1, and that path ends on sw5-ma3.
            Assert.True(g.IsShown("Item0"));
            g.Click("d27-tz");
            g.Drag("Item1", "TiZiZone");
            g.Wait(3f);
            Over(g, 27, "sw5-ma3");
        }
        using (var g = Level(27))
        {
            // NiaoShiZone is filled but GuiziZone is skipped, so d27-tz's item ends on sw27-ma5
            // instead.
            g.Click("d27-ns");
            g.Drag("Item0", "NiaoShiZone");
            g.Click("d27-tz");
            g.Drag("Item0", "TiZiZone");
            g.Wait(3f);
            Over(g, 27, "sw27-ma5");
        }
    }

    [Fact]
    public void Level28_BulbInTheSwitchedOffLampThenTheLadderOnTheCabinet()
    {
        using var g = Level(28);
        g.Click("d28-dp");
        g.Drag("Item0", "ZuoDeng");
        g.Wait(1.2f);
        g.Click("RadioZuo");
        // d28-dp's item goes into ZuoDeng 1.2 s before RadioZuo. LightZuo must then show before
        // d28-tz's item reaches GuiZi0.
        Assert.True(g.IsShown("LightZuo"));
        g.Click("d28-tz");
        g.Drag("Item0", "GuiZi0");
        g.Wait(1.2f);
        Over(g, 28, "sw-ma", true);
    }

    [Fact]
    public void Level28_BulbIntoASwitchedOnLampLoses()
    {
        using (var g = Level(28))
        {
            // RadioZuo before the ZuoDeng drop ends on sw2-ma2 after 3.5 s.
            g.Click("RadioZuo");
            g.Click("d28-dp");
            g.Drag("Item0", "ZuoDeng");
            g.Wait(3.5f);
            Over(g, 28, "sw2-ma2");
        }
        using (var g = Level(28))
        {
            // RadioDiao before the DiaoDeng drop, with the item taken from TiShiBtn, ends on
            // sw2-ma2 the same way.
            g.Click("RadioDiao");
            g.Click("TiShiBtn");
            g.Drag("Item0", "DiaoDeng");
            g.Wait(3.5f);
            Over(g, 28, "sw2-ma2");
        }
    }

    [Fact]
    public void Level29_MoneyBehindThePainting()
    {
        using var g = Level(29);
        // Painting, then Panel/Momey, then 0.6 s before Over's own wait.
        g.Click("Painting");
        g.Click("Panel/Momey");
        g.Wait(0.6f);
        Over(g, 29, "sw-ma", true);
    }

    [Fact]
    public void Level29_ThirdDynamoRunOrTheDoorLoses()
    {
        using (var g = Level(29))
        {
            g.Click("Dynamo");
            g.Wait(2.1f);
            g.Click("Dynamo");
            // The Dynamo taps are 2.1 s apart. Han shows after the second tap, and 2 s after the
            // third, Lose shows and the level ends on sw6-ma3.
            Assert.True(g.IsShown("Han"));
            g.Wait(2.1f);
            g.Click("Dynamo");
            g.Wait(2f);
            Assert.True(g.IsShown("Lose"));
            Over(g, 29, "sw6-ma3");
        }
        using (var g = Level(29))
        {
            // Door alone shows Lose1 after 2 s and ends on sw5-ma3.
            g.Click("Door");
            g.Wait(2f);
            Assert.True(g.IsShown("Lose1"));
            Over(g, 29, "sw5-ma3");
        }
    }

    [Fact]
    public void Level30_DogAtTheDoorCallOpenPayTheCourierGiftToTheKid()
    {
        using var g = Level(30);
        g.Click("d30-gou");
        // d30-gou's item is dragged as Item1 because an Item0 is already held when the level
        // opens, which the next test's first drag also uses.
        g.Drag("Item1", "Door");
        g.Wait(1.2f);
        // ChaTou comes before CallBtn, and 2.2 s passes before Door. Item0 then goes to KuaiDi
        // and, 1.1 s later, the same slot goes to Playbb.
        g.Click("ChaTou");
        g.Click("CallBtn");
        g.Wait(2.2f);
        g.Click("Door");
        g.Drag("Item0", "KuaiDi");
        g.Wait(1.1f);
        g.Drag("Item0", "Playbb");
        g.Wait(4f);
        // The pass icon here is sw30-mm3, and the 4 s wait comes on top of Over's own 7 s.
        Over(g, 30, "sw30-mm3", true);
    }

    [Fact]
    public void Level30_OpeningTheDoorWithoutTheDogLoses_CallNeedsThePlug()
    {
        using var g = Level(30);
        g.Drag("Item0", "Door");
        // Item0 is refused by Door, and CallBtn without the ChaTou tap must not bring Playmm. Door
        // then ends on sw3-bzp2.
        Assert.True(g.IsShown("Item0"));
        g.Click("CallBtn");
        Assert.False(g.IsShown("Playmm"));
        g.Click("Door");
        Over(g, 30, "sw3-bzp2");
    }
}
