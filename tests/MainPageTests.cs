/*
 * Checks the Main scene through the shared GameTest host: the first tutorial's trip to Work and
 * back, the girl's timed talk dialog, her line and sprite alpha for each route state, the
 * illustrated book's tabs and pages, and the sound and ad settings. Each test starts a save with
 * Start(), drives the interface with Do commands and reads the results from Player, Data,
 * PlayerPrefs or scene objects found by Obj. Tests that set player fields save them with
 * Data.SavePlayerData() and call Start() again, so Main is rebuilt from the saved data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainPageTests : GameTest
{
    static MainGirlClass Girl => Find<MainGirlClass>();
    /// <summary>
    /// Inactive items make Obj return null, and those entries are dropped, so the result lists only
    /// the unlocked entries; three guest entries give "上班族,學生,老奶奶", and none give "".
    /// </summary>
    static string Items => string.Join(",", Enumerable.Range(0, 9).Select(i => Obj("Item" + i)?.GetComponentInChildren<Text>().text).Where(t => t != null));

    [Fact]
    public void TheFirstTutorialGoesToWorkForTwentyAndBackThenNeverAgain()
    {
        Start();
        Assert.Equal("歡迎光臨！我是店員小鈴，店長請多指教！", Obj("TutorialGroup/Txt").GetComponent<Text>().text);
        Do("click TutorialNext", "click ToWork", "wait 1");
        Assert.Equal("Work", Application.loadedLevelName);
        Assert.Null(Obj("TutorialGroup"));
        // Each pass taps the i-th guest clone twice, first knocking it down and then dragging it
        // out, and the loop stops once earnings reach 20, after which the tutorial group is
        // expected back.
        for (var i = 1; Player.Money < 20; i++) Do($"tap Prefab(Clone)#{i}", "wait 2", $"tap Prefab(Clone)#{i}", "wait 1.5");
        Assert.NotNull(Obj("TutorialGroup"));
        Do("click TutorialNext", "click BackMain", "wait 1");
        Assert.Equal("Main", Application.loadedLevelName);
        Do("click TutorialNext");
        // Tutorial_Index is 1 once the tutorial is done, and the restart below shows no tutorial
        // group, so that value is read on load.
        Assert.Equal(1, Player.Tutorial_Index);
        Start();
        Assert.Null(Obj("TutorialGroup"));
    }

    [Fact]
    public void TheTutorialWaitsForTwentyMoney()
    {
        Start();
        Do("click TutorialNext", "click ToWork", "wait 1");
        // Setting Money directly pins the threshold: 19 keeps the tutorial hidden, and 20 shows it
        // after a short wait.
        Player.Money = 19;
        Do("wait 0.1");
        Assert.Null(Obj("TutorialGroup"));
        Player.Money = 20;
        Do("wait 0.1");
        Assert.NotNull(Obj("TutorialGroup"));
    }

    [Fact]
    public void TheMainGirlSaysALineOfTheChapterForThreeSeconds()
    {
        Start();
        Do("tap MainGirl");
        // Start seeds UnityEngine.Random with 7, but the test still accepts any of the chapter's
        // lines, and it reads the third one from Girl.TalkData[2].
        Assert.Contains(Obj("TalkDialog/Text").GetComponent<Text>().text, new[] { "店長，今天也要加油喔！", "聽說有新客人會來呢。", Girl.TalkData[2] });
        // The dialog is still up at 2.8 seconds and gone by 3.0, which brackets its three-second
        // lifetime.
        Do("wait 2.8");
        Assert.NotNull(Obj("TalkDialog"));
        Do("wait 0.2");
        Assert.Null(Obj("TalkDialog"));
    }

    [Theory]
    [InlineData(0, 15, 0, 0, "打烊後的店好安靜。", 1f)]
    [InlineData(1, 10, 0, 0, "明天小櫻就要出發了。", 0.5f)]
    [InlineData(2, 5, 0, 0, "雪乃要去留學了？", 1f)]
    [InlineData(1, 2, 2, 1, "小櫻寄信來了。", 0.5f)]
    [InlineData(2, 1, 2, 2, "雪乃的明信片到了。", 0.5f)]
    [InlineData(4, 0, 1, 2, "凜每天都來店裡。", 1f)]
    public void TheGirlsLinesFollowTheRouteChapterAndEnding(int character, int storyIndex, int isEnd, int over, string line, float alpha)
    {
        Start();
        (Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.CharacherOver) = (character, storyIndex, isEnd, over);
        // Saving and restarting makes MainGirlClass build its lines from the saved route fields;
        // for example, character 1 at story 10 with no ending gives "明天小櫻就要出發了。" and a
        // half-transparent sprite.
        Data.SavePlayerData();
        Start();
        Assert.Equal(line, Girl.TalkData[0]);
        Assert.Equal(alpha, Girl.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void TheIllustratedBookShowsUnlockedEntriesTheirExplanationsAndCgPictures()
    {
        Start();
        Do("click IllustratedButton", "wait 0.1");
        Assert.Equal("小鈴", Items);
        Do("click GuestTab");
        Assert.Equal("", Items);
        // The guest entries unlock only after a visit to Work, so the tab that was empty now shows
        // three entries.
        Do("click WorkButton", "wait 1", "click BackButton", "wait 1", "click IllustratedButton", "wait 0.1", "click GuestTab");
        Assert.Equal("上班族,學生,老奶奶", Items);
        Do("click Item2");
        Assert.Equal("老奶奶", Obj("ExplanationPage/Name").GetComponent<Text>().text);
        Assert.Equal("Picture_2", Obj("ExplanationPage/Picture").GetComponent<Image>().sprite.name);
        Do("click ExplanationClose", "click CGTab", "click Item1");
        Assert.Equal("CG_B", Obj("CGPicture").GetComponent<Image>().sprite.name);
        Assert.Null(Obj("ExplanationPage"));
    }

    [Fact]
    public void MusicAndSoundTogglesMuteWithAClickAndStayOffAfterARestart()
    {
        Start();
        Do("click SettingButton", "wait 0.1", "click BGMToggle", "click SEToggle");
        Assert.True(Find<BGMControl>().GetComponent<AudioSource>().mute);
        Assert.True(Find<AudioControl>().GetComponent<AudioSource>().mute);
        // Muting stores 1 under both keys (spelled as the code spells them), and un-muting stores
        // 0.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("BGM_Stuats"), PlayerPrefs.GetInt("SE_Stuats")));
        Start();
        Do("click SettingButton", "wait 0.1");
        // After the restart, the toggle reads off and the source is still muted, so both come back
        // from PlayerPrefs.
        Assert.Contains("[toggle] Canvas/Setting/SettingPage/BGMToggle: off\n", Host.Show());
        Assert.True(Find<BGMControl>().GetComponent<AudioSource>().mute);
        Do("click BGMToggle");
        Assert.False(Find<BGMControl>().GetComponent<AudioSource>().mute);
        Assert.Equal(0, PlayerPrefs.GetInt("BGM_Stuats"));

        // A click on RemoveAds leaves Remove_Ads at 0, and Restore answers with a message instead
        // of "", so the test calls Host.Run directly rather than Do.
        Do("click RemoveAds");
        Assert.Equal(0, PlayerPrefs.GetInt("Remove_Ads"));
        Assert.Equal("Restore is not interactable", Host.Run("click Restore"));
    }
}
