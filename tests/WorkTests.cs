/*
 * Exercises the Work scene: guest spawning and its caps, tapping guests out for money and
 * achievement, keeping guests across visits, waves for time spent away, coupons and buffs with
 * their timers, the special guest and its ad reward, money multipliers, revival after a fall,
 * weighted guest kinds and item costs. Guests lists only active pool members, and Kind reads the
 * base controller name, "Guest_" plus a number, which tests parse into an index for
 * Guest_WorkData_List. The "wait" commands advance game time, and spawn timing is asserted against
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorkTests : GameTest
{
    /// <summary>
    /// Only active pool objects count, so a guest that is dragged out lowers the count.
    /// </summary>
    static List<GuestClass> Guests => Find<GuestPool>().Guest_List.Where(g => g.activeSelf).Select(g => g.GetComponent<GuestClass>()).ToList();
    static string Kind(GuestClass guest) => ((AnimatorOverrideController)guest.GetComponent<Animator>().runtimeAnimatorController).runtimeAnimatorController.name;

    void ToWork() => Do("click WorkButton", "wait 1");

    // Taps the first standing guest twice, waiting for the player to knock it down and drag it out.
    static GuestClass TapOut()
    {
        var guest = Guests.First(g => !g.IsDie);
        // The tap target is addressed by its one-based position among active guests.
        var nth = Guests.IndexOf(guest) + 1;
        // Within 2 seconds the first tap knocks the guest down, and 1.5 seconds after the second
        // tap it is deactivated.
        Do($"tap Prefab(Clone)#{nth}", "wait 2");
        Assert.True(guest.IsDie);
        Do($"tap Prefab(Clone)#{nth}", "wait 1.5");
        Assert.False(guest.gameObject.activeSelf);
        return guest;
    }

    [Fact]
    public void FirstVisitGuestsAreTappedOutForTheirEarningsAndComeBackAfterLeaving()
    {
        Start();
        ToWork();
        // A fresh visit fills the scene with 20 guests, all of kinds 0 to 2.
        Assert.Equal(20, Guests.Count);
        Assert.All(Guests, g => Assert.Contains(Kind(g), new[] { "Guest_0", "Guest_1", "Guest_2" }));

        // Substring(6) strips "Guest_", so "Guest_2" gives index 2, and on a fresh save the
        // earnings equal that kind's data exactly.
        var kind = int.Parse(Kind(TapOut()).Substring(6));
        var earned = Find<GuestDataControl>().Guest_WorkData_List[kind];
        Assert.Equal((earned.Money, earned.Achievement), (Player.Money, Player.Achievement));
        Assert.Contains($"TopBar/Money: {earned.Money}\n", Host.Show());
        Assert.Contains($"MoneyGet: +{earned.Money}\n", Host.Show());
        Assert.Contains($"AchievementGet: +{earned.Achievement}\n", Host.Show());

        Do("click BackButton", "wait 1");
        Assert.Equal("Main", Application.loadedLevelName);
        var saved = Data.TempGuestList;
        // The 19 remaining guests are saved on leaving, and each reappears with its kind within
        // 0.15 of its saved position.
        Assert.Equal(19, saved.Count);
        Do("click WorkButton", "wait 0.2");
        Assert.Equal(19, Guests.Count);
        Assert.All(saved, s => Assert.Contains(Guests, g => Kind(g) == "Guest_" + s.Type
            && Math.Abs(g.transform.position.x - float.Parse(s.Pos_X)) < 0.15f && Math.Abs(g.transform.position.y - float.Parse(s.Pos_Y)) < 0.15f));
    }

    [Fact]
    public void TimeAwayBringsAWaveForEvery30Seconds()
    {
        Start();
        Data.IsFirst = false;
        Data.TempGuestList = Enumerable.Range(0, 4).Select(i => new WorkGuestData { Type = i % 3, Pos_X = "0.5", Pos_Y = "-1.0", Pos_Z = "0.0" }).ToList();
        Data.SavePlayerWorkTime();
        // Rewinding WorkTime by 65 seconds counts two whole 30-second spans, so the 4 saved guests
        // plus two waves of 4 make 12; one more 30-second wait adds another wave, for 16.
        Player.WorkTime = (int.Parse(Player.WorkTime) - 65).ToString();
        ToWork();
        Assert.Equal(12, Guests.Count);
        Do("wait 30");
        Assert.Equal(16, Guests.Count);
    }

    [Fact]
    public void ACouponBuysABuffWithItsCountdownAndASecondIsRefused()
    {
        Start();
        Player.Product = 1;
        ToWork();
        // The coupon from Tab2 uses up Product, raises the guests to 26 after 3 seconds and shows
        // a countdown of 27.
        Do("click Tab2", "click UseButton", "wait 3");
        Assert.Equal(0, Player.Product);
        Assert.Equal(26, Guests.Count);
        Assert.Contains("TimerDisplay/Timer2: 27\n", Host.Show());
        Assert.Equal("UseButton is not interactable", Host.Run("click UseButton"));
        Find<WorkBuffTimer>().SetBuff(1);
        // Calling SetBuff(1) during the coupon buff leaves Workbuff at 2, and once the countdown
        // runs out, it resets to 0 and the timer display goes away.
        Assert.Equal(2, Find<WorkBuffTimer>().Workbuff);
        Do("wait 28");
        Assert.Equal(0, Find<WorkBuffTimer>().Workbuff);
        Assert.DoesNotContain("Timer2", Host.Show());
    }

    [Fact]
    public void TheSpecialGuestComesWithItsMusicAndItsAdGivesACoupon()
    {
        Start();
        ToWork();
        // After 180 seconds, the special guest spawns and the music switches to BGM_11.
        Do("wait 180");
        Assert.True(Find<SpecialGuestTimer>().IsSpwan);
        Assert.Equal("BGM_11", Find<BGMControl>().GetComponent<AudioSource>().clip.name);
        Do("tap SpecialGuest");
        Assert.Contains("OfferDialog/Message", Host.Show());
        Do("click LookAds", "wait 0.5");
        Assert.Equal(0, Player.Product);
        // The coupon arrives between 0.5 and 1 second after the ad is clicked.
        Do("wait 0.5");
        Assert.Equal(1, Player.Product);
        Assert.Contains("CouponDialog/Message", Host.Show());
    }

    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(1, 0, 2)]
    [InlineData(2, 2, 10)]
    public void MoneyIsMultipliedAfterARoundAndAfterEveryEnding(int oneStoryOver, int allStoryOver, int bonus)
    {
        Start();
        // OneStoryOver 1 doubles the earnings, and AllStoryOver 2 multiplies them by 10.
        PlayerPrefs.SetInt("OneStoryOver", oneStoryOver);
        PlayerPrefs.SetInt("AllStoryOver", allStoryOver);
        ToWork();
        var kind = int.Parse(Kind(TapOut()).Substring(6));
        Assert.Equal(Find<GuestDataControl>().Guest_WorkData_List[kind].Money * bonus, Player.Money);
    }

    [Fact]
    public void GuestsAreCappedAt20AndAt50UnderABuff()
    {
        Start();
        ToWork();
        TapOut();
        Do("wait 31");
        // After one tap-out, a wave refills only up to 20; under the buff, the count climbs to 49,
        // and a forced timer of 30 reaches 50.
        Assert.Equal(20, Guests.Count);
        Find<WorkBuffTimer>().SetBuff(1);
        Do("wait 29");
        Assert.Equal(49, Guests.Count);
        Find<WorkBuffTimer>().timer = 30;
        Do("wait 5");
        Assert.Equal(50, Guests.Count);
    }

    [Fact]
    public void AGuestPastTheFiftiethJoinsThePoolWithItsKindAndIsSaved()
    {
        Start();
        Player.Product = 1;
        ToWork();
        TapOut();
        Do("click Tab2", "click UseButton", "wait 20");
        // The coupon buff carries the count to 51, past 50, and every guest keeps a Guest_ kind;
        // all 51 are saved on leaving.
        Assert.Equal(51, Guests.Count);
        Assert.All(Guests, g => Assert.StartsWith("Guest_", Kind(g)));
        Do("click BackButton", "wait 1");
        Assert.Equal(51, Data.TempGuestList.Count);
    }

    [Fact]
    public void AFallenGuestLeftAloneStandsUpAfter20Seconds()
    {
        Start();
        ToWork();
        var guest = Guests[0];
        Do("tap Prefab(Clone)#1", "wait 2");
        Assert.True(guest.IsDie);
        // The fallen guest is still down 19 seconds after the tap and is up by 21, in the Revival
        // state.
        Do("wait 17");
        Assert.True(guest.IsDie);
        Do("wait 2");
        Assert.False(guest.IsDie);
        Assert.Equal("Revival", guest.GetComponent<Animator>().state);
    }

    [Fact]
    public void OnlyKindsTheChapterWeighsAreDrawn()
    {
        Start();
        Player.Chapter = 3;
        ToWork();
        var helper = Find<RandomHelperControl>();
        // In chapter 3, 2000 draws yield exactly the kinds 0 to 5.
        var drawn = Enumerable.Range(0, 2000).Select(_ => helper.GetRandomValue()).Distinct().OrderBy(v => v);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, drawn);
    }

    [Fact]
    public void Item1Costs800AchievementAndTheButtonWaitsForIt()
    {
        Start();
        Player.Achievement = 799;
        ToWork();
        // The button stays disabled at 799; at 800 it enables after a short wait, spends all 800
        // and sets Workbuff to 1.
        Assert.Equal("UseButton is not interactable", Host.Run("click UseButton"));
        Player.Achievement = 800;
        Do("wait 0.1", "click UseButton");
        Assert.Equal(0, Player.Achievement);
        Assert.Equal(1, Find<WorkBuffTimer>().Workbuff);
        Assert.Contains("ItemNum: 消耗業績：800\n", Host.Show());
        Do("click Tab2");
        Assert.Contains("ItemNum: 擁有數量：0張\n", Host.Show());
    }

    [Fact]
    public void TheVisitEndsAfter15SecondsWhenTheOfferIsClosedOrTheAdDoesNotPlay()
    {
        Start();
        ToWork();
        Do("wait 180");
        var guest = Find<SpecialGuestClass>();
        Do("tap SpecialGuest", "click HideDialog");
        Find<AdsControl>().Ads_Arr = new AdsClass[0];
        // The first tap opens the offer, and HideDialog closes it; emptying Ads_Arr then keeps the
        // ad from playing, so 15 seconds later the visit ends and the music returns to BGM_05,
        // with no coupon given.
        Find<AdsControl>().GetRewardAds();
        Do("tap SpecialGuest", "click LookAds", "wait 15");
        Assert.False(Find<SpecialGuestTimer>().IsSpwan);
        Assert.Equal("BGM_05", Find<BGMControl>().GetComponent<AudioSource>().clip.name);
        Do("wait 60");
        Assert.False(guest.gameObject.activeSelf);
        Assert.Equal(0, Player.Product);
    }
}
