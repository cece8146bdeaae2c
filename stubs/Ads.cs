// Stand-ins for the ad and analytics services that the game calls (UnityEngine.Advertisements, the AdMob
// wrapper Adds, GoogleAnalytics): no ad is shown and nothing is sent; each call is reported.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId = null) => true;

        /// <summary>Reports the ad and finishes it.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Report("ad " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

public class Adds
{
    public static readonly Adds instance = new Adds();

    public void ShowAdmobInterstitialAd() => Engine.Report("ad interstitial");
}

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title) => Engine.Report("analytics " + title);
}
