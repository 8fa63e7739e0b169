// Stand-in for the Google Mobile Ads manager: keeps and prints which views are shown, shows no ads.
using System;

public class GoogleMobileAdsMgr
{
    public static GoogleMobileAdsMgr Instance { get; } = new GoogleMobileAdsMgr();

    public bool BannerShown { get; private set; }
    public bool BoxShown { get; private set; }
    public int InterstitialCount { get; private set; }

    public void BannerViewShow()
    {
        BannerShown = true;
        Console.WriteLine("ads: banner shown");
    }

    public void BannerViewHide()
    {
        BannerShown = false;
        Console.WriteLine("ads: banner hidden");
    }

    public void InterstitialAdsShow()
    {
        InterstitialCount++;
        Console.WriteLine("ads: interstitial shown");
    }

    public void BoxViewShow()
    {
        BoxShown = true;
        Console.WriteLine("ads: box shown");
    }

    public void BoxViewHide()
    {
        BoxShown = false;
        Console.WriteLine("ads: box hidden");
    }
}
