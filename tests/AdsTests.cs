/*
 * Checks the rewarded-video and AdMob paths through the game's ad controllers. Finished videos pay
 * coins or health packs by stage band and gift kind, while skipped or failed ones pay nothing. The
 * gameplay gift screen offers either coins or an item for its stage. Each test starts from
 * World.Fresh, and ad results are read by capturing what Console.Out receives during a call.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
    /// <summary>What the action printed: the popups and services' lines.</summary>
    static string Printed(Action action)
    {
        // The previous writer is kept and restored in finally, so an action that throws still
        // leaves Console.Out as the following tests expect.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    /// <summary>
    /// Each row pairs a stage with the reward of its band. With gift 0, stage 10 pays 1000 and 11
    /// pays 2000, so a band edge lies between them, and 50 to 51 jumps from 5000 to 8000. With gift
    /// 1, stages 20 and 21 give 2 and 3 health packs, and 54 and 55 give 2 and 3 big ones.
    /// </summary>
    [Theory]
    [InlineData(0, 10, 1000, 0, 0)]
    [InlineData(0, 11, 2000, 0, 0)]
    [InlineData(0, 30, 3000, 0, 0)]
    [InlineData(0, 40, 4000, 0, 0)]
    [InlineData(0, 50, 5000, 0, 0)]
    [InlineData(0, 51, 8000, 0, 0)]
    [InlineData(1, 20, 0, 2, 0)]
    [InlineData(1, 21, 0, 3, 0)]
    [InlineData(1, 54, 0, 0, 2)]
    [InlineData(1, 55, 0, 0, 3)]
    public void AFinishedVideoPaysByStageBandAndGiftKind(int gift, int stage, int coins, int health, int bigHealth)
    {
        World.Fresh();
        World.Start("Menu");
        // Both values are set after Start, so ShowAds must read them when it pays, not when the
        // scene loads.
        World.Game.BonusGift = gift;
        World.Game.key_stage = stage;
        Assert.Contains("The Gift has been received", Printed(AdsVideoController.ShowAds));
        Assert.Equal(new[] { coins, health, bigHealth }, new[] { World.Game.TotalCoin, World.Game.numberHealth, World.Game.numberBigHealth });
    }

    [Theory]
    [InlineData(ShowResult.Skipped, "Don't Skip Ads")]
    [InlineData(ShowResult.Failed, "Failed to load Ads!")]
    public void ASkippedOrFailedVideoPaysNothingAndSaysSo(ShowResult result, string message)
    {
        World.Fresh();
        World.Start("Menu");
        // nextResult picks how the video ends; neither non-finished result may change TotalCoin
        // from the fresh value of 0.
        Advertisement.nextResult = result;
        Assert.Contains(message, Printed(AdsVideoController.ShowAds));
        Assert.Equal(0, World.Game.TotalCoin);
    }

    [Fact]
    public void WithNoAdReadyItSaysSoAndInitialisesAgain()
    {
        // With no Menu start, no ad is ready. ShowAds must report failure without showing anything
        // and leave Advertisement ready afterwards, which shows that it initialised again.
        World.Fresh();
        string printed = Printed(AdsVideoController.ShowAds);
        Assert.Contains("Failed to load Ads!", printed);
        Assert.DoesNotContain("showed", printed);
        Assert.True(Advertisement.IsReady());
        Assert.Equal(0, World.Game.TotalCoin);
    }

    [Theory]
    [InlineData(10, "1000", "gift-health")]
    [InlineData(25, "3000", "gift-health-3")]
    [InlineData(54, "8000", "gift-big-health")]
    [InlineData(55, "8000", "gift-big-health-3")]
    public void TheGiftPicksCoinsOrAnItemForTheStageBand(int stage, string coins, string item)
    {
        // The gift kind varies between starts, so up to 64 fresh gameplay starts are tried until
        // both the coin branch and the item branch have been seen.
        bool sawCoins = false, sawItem = false;
        for (int i = 0; i < 64 && !(sawCoins && sawItem); i++)
        {
            World.Fresh();
            World.Game.key_stage = stage;
            World.Start("gameplay");
            if (World.Game.BonusGift == 0)
            {
                sawCoins = true;
                Assert.True(World.Shown("gift-coins") && !World.Shown(item));
                Assert.Equal(coins, GameObject.Find("gift-coin-amount").GetComponent<tk2dTextMesh>().text);
            }
            else
            {
                sawItem = true;
                Assert.True(World.Shown(item) && !World.Shown("gift-coins"));
            }
        }
        Assert.True(sawCoins && sawItem);
    }

    [Fact]
    public void TheBannerLoadsHiddenOnceAndTheInterstitialShowsOnlyWhenLoaded()
    {
        World.Fresh();
        World.Start("Menu");
        BannerView banner = MyAdmobController.bannerView;
        Assert.False(banner.visible);
        MyAdmobController.ShowBanner();
        Assert.True(banner.visible);
        MyAdmobController.HideBanner();
        Assert.False(banner.visible);
        // A second controller must not replace the static banner made by the first.
        new GameObject("Admob").AddComponent<MyAdmobController>();
        Assert.Same(banner, MyAdmobController.bannerView);
        // The first ShowFull shows the loaded interstitial, which is then no longer loaded, so a
        // second call prints nothing.
        Assert.Contains("interstitial shown", Printed(MyAdmobController.ShowFull));
        Assert.False(MyAdmobController.interstitial.IsLoaded());
        Assert.DoesNotContain("interstitial shown", Printed(MyAdmobController.ShowFull));
    }
}
