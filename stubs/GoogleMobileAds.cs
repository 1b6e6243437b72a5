// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): a plain banner and interstitial with no
// network; each prints what the real one would show.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        /// <summary>Whether the banner is on screen.</summary>
        public bool visible;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { visible = true; Console.WriteLine("[admob] banner loaded " + adUnitId); }
        public void Show() { visible = true; Console.WriteLine("[admob] banner shown"); }
        public void Hide() { visible = false; Console.WriteLine("[admob] banner hidden"); }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine("[admob] interstitial loaded " + adUnitId); }
        public bool IsLoaded() { return loaded; }
        public void Show() { loaded = false; Console.WriteLine("[admob] interstitial shown"); }
    }
}
