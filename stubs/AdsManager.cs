// Stand-in for the ad plugin's AdsManager (a plain stand-in: no ad is fetched or drawn). It keeps
// which banner positions are up and prints the interstitials that it is asked to show.
using System;
using System.Collections.Generic;

public enum AdsTypeAndDefaultSetting
{
    levelcomplete
}

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    /// <summary>
    /// The banners up: position to size.
    /// </summary>
    public readonly SortedDictionary<string, string> Banners = new SortedDictionary<string, string>();

    public void ShowAdmobLargeBannerAtBottomLeft() => Banners["bottom left"] = "large";

    public void ShowAdmobLargeBannerAtBottomLeft_As_Small() => Banners["bottom left"] = "small";

    public void ShowAdmobLargeBannerAtBottomRight() => Banners["bottom right"] = "large";

    public void ShowAdmobSmallBannerTopLeft() => Banners["top left"] = "small";

    public void ShowAdmobSmallBannerTopRight() => Banners["top right"] = "small";

    public void HideAdmobLargeBannerAtBottomLeft() => Banners.Remove("bottom left");

    public void HideAdmobLargeBannerAtBottomRight() => Banners.Remove("bottom right");

    public void HideAdmobSmallBannerAtTopLeft() => Banners.Remove("top left");

    public void HideAdmobSmallBannerAtTopRight() => Banners.Remove("top right");

    public void ShowLevelFailedAds() => Console.WriteLine("Interstitial shown: level failed");

    public void ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting type) => Console.WriteLine("Interstitial shown: " + type);
}
