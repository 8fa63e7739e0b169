// The host's part: what the scene would hold and what Unity does at start, then the loop, driven
// by commands typed on standard input.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The scene: a Canvas (Canvas, CanvasScaler 1080x1920, FrameManager), a camera, and
    // GameController, whose Start opens the main menu.
    public static void BuildScene()
    {
        GameObject canvasGo = new GameObject("Canvas");
        Canvas canvas = canvasGo.AddComponent<Canvas>();
        canvasGo.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        canvasGo.AddComponent<FrameManager>().canvas = canvas;
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        // Inactive until its fields are set: a scene's values are in place before Awake.
        GameObject controller = new GameObject("GameController");
        controller.SetActive(false);
        GameController game = controller.AddComponent<GameController>();
        game.mainCamera = camera;
        game.maxLevel = 30;
        controller.SetActive(true);
        EngineLoop.Frame();
    }

    public static void Main()
    {
        BuildScene();
        Console.WriteLine("commands: click NAME, drag NAME NAME, slide NAME VALUE, wait SECONDS, show");
        Console.Write(EngineLoop.Dump());
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.Write(EngineLoop.Execute(line));
    }
}
