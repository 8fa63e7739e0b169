// Stand-in for the rewarded video ad service (Unity Ads): every shown video is reported as watched to the end.
using System;

public static class VideoAds
{
    public static string GameId { get; private set; }

    public static void Initialize(string gameId)
    {
        GameId = gameId;
    }

    public static void Show(Action<bool> onFinished)
    {
        Console.WriteLine("ads: video shown");
        onFinished(true);
    }
}
