/*
 * Taps sent through EngineLoop.Click return a string naming why they missed: a popup covering the
 * target, a shown mask, or a target lying off the screen. Each case then checks that the missed
 * tap changed nothing.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Taps reach only what the player can touch: nothing beneath an open popup or a shown mask,
/// nothing off the screen.
/// </summary>
public class TapTests : PlayTests
{
    [Fact]
    public void TapsMissWhatAPopupOrAMaskCoversAndWhatLiesOffTheScreen()
    {
        using (GameScene g = Level(9))
        {
            g.Click("d9-mg");
            g.Drag("Item0", "Playbb");
            Over(g, 9, "sw9-bb3");
            Assert.Equal("covered by OverNode", EngineLoop.Click(g.Find("MomeyBtn")));
            g.Wait(2f);
            Assert.Equal("gameover", g.SpriteOf("OverNode/Anim"));
            Assert.False(g.IsShown("OverNode/NextBtn"));
        }
        using (GameScene g = Level(20))
        {
            g.Click("AnimalBtn");
            // The first tap shows the mask and Animal1. After 0.6 s the mask is gone, and the next
            // tap reaches the button again.
            Assert.Equal("covered by Mask", EngineLoop.Click(g.Find("AnimalBtn")));
            Assert.True(g.IsShown("Animal1"));
            g.Wait(0.6f);
            g.Click("AnimalBtn");
            Assert.True(g.IsShown("Animal2"));
        }
        using (GameScene g = Level(15))
        {
            // A missed tap on the off-screen button must not start a result within the 2 s wait.
            g.Wait(1f);
            Assert.Equal("off the screen", EngineLoop.Click(g.Find("MomeyBtn")));
            g.Wait(2f);
            Assert.False(g.IsShown("OverNode"));
        }
    }
}
