/*
 * Checks the event page, a timeline of the common route's chapters showing each recorded A or B
 * choice. It also covers bookmarks that switch to opened heroines' pages and a rewind mode, where
 * picks pass through a dialog and an ad before that chapter's story is replayed. The page's
 * one-time tutorial and the bookmark colour preview are tested as well. Each test seeds Data and
 * Player directly through Chose and OpenEventPage, drives the page by clicks, and reads texts,
 * active objects and saved choices back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventPageTests : GameTest
{
    /// <summary>
    /// Joins with commas the text of every active object whose host path contains under, in
    /// Engine.Objects order; a hidden page gives "", as Page0 does after BookMark2 is clicked.
    /// </summary>
    static string Texts(string under) => string.Join(",", Engine.Objects.Where(g => g.activeInHierarchy && Host.Path(g).Contains(under))
        .SelectMany(g => g.GetComponents<Text>()).Select(t => t.text));
    static bool Shown(string path) => Obj(path) != null;

    // Records common-route choices ("A"/"B" per chapter) as the stories would have.
    static void Chose(string picks)
    {
        // Character i of picks is stored for chapter i, and Chapter becomes the count; "AB"
        // records A for chapter 0 and B for chapter 1, and sets Chapter to 2.
        for (var i = 0; i < picks.Length; i++) Data.SetEventSelect(picks[i].ToString(), i);
        Player.Chapter = picks.Length;
    }

    void OpenEventPage(int tutorial = 2)
    {
        // Index 0 shows no event tutorial and 1 shows it, so the default of 2 opens the page
        // without it.
        Player.Tutorial_Index = tutorial;
        Do("click EventButton", "wait 0.1");
    }

    [Fact]
    public void TheTimelineShowsTheChoicesMadeAndOpenedHeroinesWithTheirEndings()
    {
        Start();
        Chose("AB");
        // Heroine 2 is opened with EndIndex 1 and given two saved choices, which makes BookMark2
        // interactable and fills Page2.
        var snow = Data.LocalGameCharacterData_Arr[2];
        (snow.IsOpen, snow.EndIndex) = (true, 1);
        Data.SaveEventData(new SelectClass { SelectName = "A", beau = -1 }, new StoryPlayerData { Character_Index = 2, SelectEventIndex = 0 });
        Data.SaveEventData(new SelectClass { SelectName = "A", beau = -1 }, new StoryPlayerData { Character_Index = 2, SelectEventIndex = 1 });
        OpenEventPage();
        // Each chapter lists its title, question and only the option picked, so "AB" shows option
        // A of chapter 0 and option B of chapter 1.
        Assert.Equal("初次見面,兩位客人同時進門了，要先招呼誰？,先招呼小櫻,雨天的客人,店裡只剩一把傘，要借給誰？,借給凜", Texts("Page0/"));
        Assert.Equal(new[] { "Line0", "Line1", "Line3", "Line0", "Line2", "Line4" }, Engine.Objects.Where(g => g.activeInHierarchy && g.name.StartsWith("Line")).Select(g => g.name));
        // Only the common route (0) and the opened heroine (2) can be selected.
        Assert.Equal(new[] { true, false, true, false, false },
            Enumerable.Range(0, 5).Select(i => Obj("BookMark" + i).GetComponent<Button>().interactable));

        Do("click BookMark2");
        Assert.Equal("", Texts("Page0/"));
        Assert.StartsWith("借來的書,要收下雪乃的書嗎？,開心地收下,留學的消息,", Texts("Page2/"));
        Assert.EndsWith(",書頁間的約定", Texts("Page2/"));
        // With EndIndex 1, the test expects no EndingB result on the page.
        Assert.False(Shown("Page2/Grop/Result(Clone)/EndingB"));
    }

    [Fact]
    public void ARewindWatchesAnAdThenPlaysThatChapterWithLaterChoicesCleared()
    {
        Start();
        Chose("ABAB");
        (Player.Money, Player.Achievement, Player.StoryIndex) = (500, 400, 19);
        OpenEventPage();
        // The picks A and B#2 match the first two recorded choices, so the rewind targets the
        // chapter after them.
        Do("click ModeToggle", "click A", "click B#2", "click Confirm");
        Assert.Equal("觀看影片可以回到這個時點，要前往嗎?", Obj("EventDialog/Message").GetComponent<Text>().text);
        // The second SelectA is the step that needs an ad; with Ads_Arr emptied, it opens
        // NoAdDialog instead.
        Do("click EventDialog/SelectA", "click EventDialog/SelectA", "wait 0.5");
        Assert.Equal("Main", Application.loadedLevelName);
        Do("wait 1");
        // The rewind loads Main first and reaches Story a second later.
        Assert.Equal("Story", Application.loadedLevelName);
        Assert.Same(Find<StoryDataControl>().Common_StoryData_List[10].StoryData_List, Find<StoryControl>().StoryPlayer_Data.Story_Data);
        // Only the two picked chapters keep their statuses (A is 1, B is 2); the later ones,
        // recorded as A and B, are cleared to 0.
        Assert.Equal(new[] { 1, 2, 0, 0, 0, 0, 0, 0 }, Data.LocalGameCharacterData_Arr[0].LocalEventData_List.Select(c => c.SelectStatus));
        Assert.Equal((500, 400), (Player.Money, Player.Achievement));
        FinishStory();
        for (var i = 0; i < 4; i++) PlayStory("SelectB");
        // Replaying four stories with SelectB leaves chapter 2's status at 2 (B) and Chapter at 3.
        Assert.Equal((14, 3, 2), (Player.StoryIndex, Player.Chapter, Data.LocalGameCharacterData_Arr[0].LocalEventData_List[2].SelectStatus));
    }

    [Fact]
    public void TheEventTutorialShowsOnceAfterTheFirstTutorial()
    {
        Start();
        OpenEventPage(0);
        Assert.False(Shown("EventTutorialGroup"));
        Do("click EventClose");
        Start();
        OpenEventPage(1);
        Assert.Equal("這裡是事件頁，時間軸記錄了每一章做過的選擇。", Obj("EventTutorialGroup/Txt").GetComponent<Text>().text);
        // The tutorial has three steps: it is still shown after two Next clicks, gone after the
        // third, and Tutorial_Index then moves to 2.
        Do("click EventTutorialNext", "click EventTutorialNext");
        Assert.True(Shown("EventTutorialGroup"));
        Do("click EventTutorialNext");
        Assert.False(Shown("EventTutorialGroup"));
        Assert.Equal(2, Player.Tutorial_Index);
    }

    [Fact]
    public void ThePreviewColoursTheHeroineThePicksLeadToAndDOnATie()
    {
        Start();
        OpenEventPage();
        var pink = Find<EventBookMarkControl>().EventBookMarkColor_Arr[3];
        Do("click ModeToggle", "click A", "click PreView");
        // One A pick colours BookMark1 pink; adding A for the second chapter moves the pink to
        // BookMark4, and BookMark1 loses it.
        Assert.Equal(pink, Obj("BookMark1").GetComponent<Image>().color);
        Do("click A#2", "click PreView");
        Assert.Equal(pink, Obj("BookMark4").GetComponent<Image>().color);
        Assert.NotEqual(pink, Obj("BookMark1").GetComponent<Image>().color);
    }

    [Fact]
    public void BothOptionsShowOnceTheOtherWasTakenBefore()
    {
        Start();
        Chose("AA");
        // Chapter 1 now holds a B record besides the A set by Chose, so both of its options appear
        // on the page.
        Data.SetEventSelect("B", 1);
        OpenEventPage();
        Assert.Equal("初次見面,兩位客人同時進門了，要先招呼誰？,先招呼小櫻,雨天的客人,店裡只剩一把傘，要借給誰？,借給美咲,借給凜", Texts("Page0/"));
    }

    [Fact]
    public void TheLastCommonChapterHasNoLineToANextOne()
    {
        Start();
        Chose("AAAAAAAA");
        OpenEventPage();
        var last = Find<CharacterEventControl>().CharacterEvent_Arr[0].Chapter_List[7];
        // Chapter 7 is the last common one; only its first two lines start active, and after A is
        // picked in all eight chapters, only the second stays on.
        Assert.Equal(new[] { true, true, false, false, false }, last.Line_Arr.Select(l => l.gameObject.activeSelf));
        Do("click ModeToggle");
        for (var i = 1; i <= 8; i++) Do($"click A#{i}");
        Assert.Equal(new[] { false, true, false, false, false }, last.Line_Arr.Select(l => l.gameObject.activeSelf));
    }

    [Fact]
    public void EightPicksRewindToTheirHeroinesFirstStoryWithoutAnAdOnceAdsAreRemoved()
    {
        Start();
        Chose("AAAAAAAA");
        // The pref and player state are saved before the second Start, so that it loads them.
        PlayerPrefs.SetInt("Remove_Ads", 1);
        (Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.CharacherOver, Player.Tutorial_Index) = (1, 2, 1, 2, 2);
        Data.SavePlayerData();
        Start();
        Do("click Dialog/SelectA", "click AgainButton", "wait 0.1");
        Do("click ModeToggle");
        for (var i = 1; i <= 8; i++) Do($"click B#{i}");
        // With Remove_Ads set, no ad is watched, so 0.3 s is enough for Story to load.
        Do("click Confirm", "click EventDialog/SelectA", "click EventDialog/SelectA", "wait 0.3");
        Assert.Equal("Story", Application.loadedLevelName);
        // Eight B picks send the player to heroine 4's first story, with the story index and
        // ending flags reset.
        Assert.Equal((4, 0, 0, 0), (Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.CharacherOver));
        Assert.Same(Find<StoryDataControl>().CharacterD_StoryData_List[0].StoryData_List, Find<StoryControl>().StoryPlayer_Data.Story_Data);
        Assert.All(Data.LocalGameCharacterData_Arr[0].LocalEventData_List, c => Assert.Equal(2, c.SelectStatus));
    }

    [Fact]
    public void CancellingTheDialogOrHavingNoAdChangesNothing()
    {
        Start();
        Chose("AB");
        OpenEventPage();
        // SelectB cancels, which closes the dialog without changing anything.
        Do("click ModeToggle", "click A", "click Confirm", "click EventDialog/SelectB");
        Assert.False(Shown("EventDialog"));
        Do("click Confirm", "click EventDialog/SelectA");
        // With no networks left, accepting cannot show an ad and opens NoAdDialog.
        Find<AdsControl>().Ads_Arr = new AdsClass[0];
        Do("click EventDialog/SelectA");
        Assert.True(Shown("NoAdDialog"));
        Do("click NoAdDialog/SelectA", "click Confirm");
        Assert.True(Shown("NoAdDialog"));
        Assert.False(Shown("EventDialog"));
        Do("wait 1");
        Assert.Equal("Main", Application.loadedLevelName);
        // The recorded choices (A=1, B=2) and the chapter stay as they were before the failed
        // rewind.
        Assert.Equal(new[] { 1, 2 }, Data.LocalGameCharacterData_Arr[0].LocalEventData_List.Take(2).Select(c => c.SelectStatus));
        Assert.Equal(2, Player.Chapter);
    }
}
