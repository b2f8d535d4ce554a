// Stand-ins for the ad networks' SDKs (Chartboost, AppLovin, AdMob, Unity Ads, Vungle): not their
// code, and no ad is fetched or shown. Each keeps whether it has an ad ready: a cache or preload
// call readies it, a show or play logs the network and location and uses it up. AdMob, Unity Ads
// and Vungle, which the game never loads, start with none: their Fetch stands in for the network
// having fetched one.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The ads ready, as "network location".</summary>
static class Ads
{
    internal static readonly HashSet<string> ready = new HashSet<string>();

    internal static void Show(string ad)
    {
        if (ready.Remove(ad))
        {
            Debug.Log("Ad shown: " + ad);
        }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenuStart,
        Static,
        GameLoopEnd,
        MainMenuEnd
    }

    public static class Chartboost
    {
        public static bool hasInterstitial(CBLocation location) => Ads.ready.Contains("Chartboost " + location);

        public static void cacheInterstitial(CBLocation location) => Ads.ready.Add("Chartboost " + location);

        public static void showInterstitial(CBLocation location) => Ads.Show("Chartboost " + location);
    }
}

public static class AppLovin
{
    public static bool HasPreloadedInterstitial() => Ads.ready.Contains("AppLovin");

    public static void PreloadInterstitial() => Ads.ready.Add("AppLovin");

    public static void ShowInterstitial() => Ads.Show("AppLovin");
}

public static class AdMob
{
    public static bool IsInterstitialReady() => Ads.ready.Contains("AdMob");

    public static void ShowInterstitial() => Ads.Show("AdMob");

    public static void Fetch() => Ads.ready.Add("AdMob");
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => Ads.ready.Contains("UnityAds");

        public static void Show() => Ads.Show("UnityAds");

        public static void Fetch() => Ads.ready.Add("UnityAds");
    }
}

public static class Vungle
{
    /// <summary>Raised with the placement when the viewer closes a Vungle ad.</summary>
    public static event Action<string> onAdEnd;

    public static bool isAdvertAvailable(string placementID) => Ads.ready.Contains("Vungle " + placementID);

    public static void playAd(string placementID) => Ads.Show("Vungle " + placementID);

    public static void Fetch(string placementID) => Ads.ready.Add("Vungle " + placementID);

    public static void CloseAd(string placementID) => onAdEnd?.Invoke(placementID);
}
