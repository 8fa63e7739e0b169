using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's scene on a fresh engine and a fresh save folder, played through the stand-in's loop.
/// </summary>
public sealed class GameScene : IDisposable
{
    public string DataDir { get; }

    public GameScene(int progress = 1, string lang = "en_US.UTF-8", string dataDir = null)
    {
        EngineLoop.Reset();
        SetTimeout.RemoveAll();
        // The click effects of an earlier test's scene are gone with it.
        typeof(Singleton<ClickEffectsManager>).GetField("singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        DataDir = dataDir ?? Directory.CreateTempSubdirectory("game-test").FullName;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Environment.SetEnvironmentVariable("LANG", lang);
        if (progress > 1)
            DataManage.Instance.SetCurLevel(progress);
        Program.BuildScene();
        Wait(0.1f);
    }

    public void OpenLevel(int n)
    {
        // The intro that opens with the first level select covers it until it closes. The first
        // click selects the level (level 1 is selected already), the next opens it.
        Click("StartBtn");
        if (IsShown("BeginNode"))
            Wait(3.2f);
        Click("SelectPanel/Grid/" + n);
        if (IsShown("SelectPanel/Grid/" + n))
            Click("SelectPanel/Grid/" + n);
        Wait(0.5f);
    }

    public GameObject Find(string nameOrPath) { return EngineLoop.Find(nameOrPath); }

    public bool IsShown(string nameOrPath) { return Find(nameOrPath) != null; }

    GameObject Get(string nameOrPath)
    {
        GameObject go = Find(nameOrPath);
        Assert.True(go != null, "no active object " + nameOrPath + " on the screen:\n" + Show());
        return go;
    }

    // A tap or drag that a mask, a popup or the screen's edge takes from the object fails the test.
    public void Click(string nameOrPath) { Assert.Null(EngineLoop.Click(Get(nameOrPath))); }

    public void Drag(string item, string target) { Assert.Null(EngineLoop.Drag(Get(item), Get(target))); }

    public void Slide(string name, float value) { EngineLoop.Slide(Get(name), value); }

    public void Wait(float seconds) { EngineLoop.Run(seconds); }

    public string SpriteOf(string nameOrPath)
    {
        Sprite s = Get(nameOrPath).GetComponent<Image>().sprite;
        return s == null ? null : s.name;
    }

    public string TextOf(string nameOrPath) { return Get(nameOrPath).GetComponent<Text>().text; }

    public string Show() { return EngineLoop.Dump(); }

    public void Dispose()
    {
        SetTimeout.RemoveAll();
        EngineLoop.Reset();
    }
}
