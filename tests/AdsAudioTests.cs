/*
 * Drives the game through the host's click, tap and wait commands and checks ads and audio. It
 * covers when rewarded ads pay out, how buying ad removal drops the banner and native ad, how the
 * music and a fill mask change across scene loads, and which ad network is picked. Console output
 * is captured to read what the game logs, since Debug here writes to standard output.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsAudioTests : GameTest
{
    /// <summary>
    /// The music source is the AudioSource on the same object as BGMControl.
    /// </summary>
    static AudioSource Music => Find<BGMControl>().GetComponent<AudioSource>();

    // What the game prints while the commands run.
    static string Printed(params string[] commands) => Printed(() => Do(commands));

    /// <summary>
    /// Console.Out is swapped for a StringWriter so that logged lines can be read back; the finally
    /// block restores it even if play throws, so later output is not lost.
    /// </summary>
    static string Printed(Action play)
    {
        var output = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { play(); }
        finally { Console.SetOut(output); }
        return printed.ToString();
    }

    [Fact]
    public void AdsRewardLateUntilAdsAreBoughtOffWhichDropsTheBannerAndTheNativeAd()
    {
        Start(false);
        Assert.Equal("hidden", BannerView.State);
        Do("click StartButton", "wait 0.5");
        Assert.Equal("shown", BannerView.State);
        Assert.NotNull(Obj("NativeAd"));

        var rewards = 0;
        Assert.True(Find<AdsControl>().GetRewardAds());
        Find<AdsControl>().ShowRewardedAd(() => rewards++);
        // The reward callback must not have run 0.7 s after showing but must have run by 0.8 s, so
        // the payout lands in that window.
        Do("wait 0.7");
        Assert.Equal(0, rewards);
        Do("wait 0.1");
        Assert.Equal(1, rewards);

        // Paid is a static flag, so it is reset in finally; otherwise a failing click would leave
        // every later test buying for free.
        IAPStore.Paid = true;
        try { Do("click SettingButton", "wait 0.1", "click RemoveAds"); }
        finally { IAPStore.Paid = false; }
        Assert.Equal("destroyed", BannerView.State);
        Assert.Null(Obj("NativeAd"));
        // With ads removed, the reward is granted at once, without waiting, and the two-second
        // wait shows no second grant follows.
        Find<AdsControl>().ShowRewardedAd(() => rewards++);
        Assert.Equal(2, rewards);
        Do("wait 2");
        Assert.Equal(2, rewards);
    }

    [Fact]
    public void MusicCrossFadesBetweenScenesWhichFadeAndSoundsPlayByName()
    {
        // Start takes an optional argument, so it is wrapped in a lambda to pass as an Action; the
        // Main scene plays BGM_02.
        Assert.Contains("[BGM] play BGM_02\n", Printed(() => Start()));
        var mask = Obj("Fade").GetComponent<Image>();
        Assert.Equal(0, mask.fillAmount);
        Do("click WorkButton", "wait 0.1");
        // Mid-transition the mask is partly filled; at 0.2 s Work is already loaded while the mask
        // still covers it, and one second later it is clear.
        Assert.InRange(mask.fillAmount, 0.5f, 0.9f);
        Do("wait 0.1");
        Assert.Equal("Work", Application.loadedLevelName);
        Assert.InRange(Obj("Fade").GetComponent<Image>().fillAmount, 0.5f, 1f);
        Do("wait 1");
        Assert.Equal(0, Obj("Fade").GetComponent<Image>().fillAmount);
        Assert.Equal("BGM_05", Music.clip.name);
        Assert.True(Music.volume > 0.99f);
        Assert.Contains("[Audio] sound Hit\n", Printed("tap Prefab(Clone)#1", "wait 2"));
        Do("click BackButton", "wait 1.5");
        Assert.Equal(("Main", "BGM_02"), (Application.loadedLevelName, Music.clip.name));
    }

    [Fact]
    public void TheFirstReadyNetworkInOrderShowsTheAd()
    {
        Start();
        var ads = Find<AdsControl>();
        Assert.Equal(new[] { "Admob", "MobPower", "Viidle" }, ads.Ads_Arr.Select(a => a.name));
        // With all three networks present, the first in the array, Admob, is targeted.
        Assert.Contains("Target_Ads:Admob", Printed("click WorkButton", "wait 180", "tap SpecialGuest", "click LookAds"));

        // Dropping Admob leaves MobPower first, yet the test expects Viidle's reward message, so
        // MobPower is passed over here.
        ads.Ads_Arr = ads.Ads_Arr.Skip(1).ToArray();
        var rewards = 0;
        Assert.True(ads.GetRewardAds());
        Assert.Contains("Viidle獲取獎勵", Printed(() => ads.ShowRewardedAd(() => rewards++)));
        Do("wait 1");
        Assert.Equal(1, rewards);
    }

    [Theory]
    [InlineData("AllStoryOver", 2)]
    [InlineData("Remove_Ads", 1)]
    public void NoBannerIsMadeAfterEveryEndingOrOnceAdsAreRemoved(string pref, int value)
    {
        Start();
        // The second Start reads the pref written between the two calls; "none" means no banner
        // was made at all, unlike "hidden" or "destroyed".
        PlayerPrefs.SetInt(pref, value);
        Start();
        Assert.Equal("none", BannerView.State);
        Do("wait 95");
    }
}
