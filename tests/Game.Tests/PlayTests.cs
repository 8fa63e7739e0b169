using System;
using Xunit;

/// <summary>
/// What the play-through tests share: a level opened from the level select, and the result screen.
/// </summary>
public abstract class PlayTests
{
    protected static GameScene Level(int n)
    {
        GameScene g = new GameScene(progress: n);
        g.OpenLevel(n);
        return g;
    }

    // The result screen after its animation: the pictures, Next and the saved level after a pass.
    protected static void Over(GameScene g, int n, string spr, bool pass = false)
    {
        g.Wait(7f);
        Assert.True(g.IsShown("OverNode/ResetBtn"), g.Show());
        Assert.Equal(pass ? "clear" : "gameover", g.SpriteOf("OverNode/Anim"));
        Assert.Equal(spr, g.SpriteOf("OverNode/Icon"));
        Assert.Equal(pass, g.IsShown("OverNode/NextBtn"));
        if (pass)
            Assert.Equal(n + 1, DataManage.Instance.GetCurLevel());
    }

    protected static void Lose(int n, string spr, Action<GameScene> play)
    {
        using var g = Level(n);
        play(g);
        Over(g, n, spr);
    }

    // The path stops short of the result screen; the named item is still in the bar.
    protected static void Refused(GameScene g, string item, float wait = 0.5f)
    {
        g.Wait(wait);
        Assert.False(g.IsShown("OverNode"));
        Assert.True(g.IsShown(item), g.Show());
    }
}
