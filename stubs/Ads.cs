// Stand-ins for the ad services that the game calls (AdMob and Unity Ads through their helper
// classes, StartApp and Chartboost): not rebuilt. Each call prints one line and does nothing else;
// StartApp never has an ad to show on a back press.
using UnityEngine;

public static class AdmobAddsCalling
{
    public static void InitBannerTopLeft() => Engine.Print("ad: AdmobAddsCalling.InitBannerTopLeft");
    public static void showInterstitail() => Engine.Print("ad: AdmobAddsCalling.showInterstitail");
}

public class AdsControllerScript
{
    public static readonly AdsControllerScript instance = new AdsControllerScript();

    public void SwitchMainmenuAds() => Engine.Print("ad: AdsControllerScript.SwitchMainmenuAds");
    public void SwitchGameOverAds() => Engine.Print("ad: AdsControllerScript.SwitchGameOverAds");
}

public static class UnityAdsHelper
{
    public static void ShowAd() => Engine.Print("ad: UnityAdsHelper.ShowAd");
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Engine.Print("ad: StartAppWrapper.loadAd");

        /// <summary>False: no ad was shown.</summary>
        public static bool onBackPressed(string gameObjectName)
        {
            Engine.Print($"ad: StartAppWrapper.onBackPressed({gameObjectName}): none shown");
            return false;
        }
    }
}

namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Engine.Print($"ad: Chartboost.showInterstitial({location.name})");
    }

    public sealed class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        public readonly string name;

        CBLocation(string name) => this.name = name;
    }
}
