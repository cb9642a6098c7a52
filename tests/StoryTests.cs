/*
 * Exercises buying and playing stories: the price taken from Money, lines typed out letter by
 * letter, backgrounds, character sprites, choices and the scores they add, endings, round-over
 * dialogs, pricing by route state and the short-money check. Some tests play through PlayStory and
 * FinishStory, which buy from Main and key or click through Story back to Main. Others set Player
 * fields and call Story.SetStoryData() directly, reading the chosen story and its price without
 * playing it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : GameTest
{
    /// <summary>
    /// Obj returns null for inactive objects, so these helpers throw when the named object is not
    /// showing.
    /// </summary>
    static string Text(string name) => Obj(name).GetComponent<Text>().text;
    static string Sprite(string name) => Obj(name).GetComponent<Image>().sprite.name;
    static StoryControl Story => Find<StoryControl>();

    [Fact]
    public void TheFirstStoryIsBoughtPlayedLetterByLetterAndItsChoiceRecorded()
    {
        Start();
        Player.Money = 100;
        Do("click StoryButton", "wait 0.5");
        // Buying with 100 leaves 80, so this story costs 20; the later stories in this test cost
        // the same, which brings Money to 0 after five stories.
        Assert.Equal(80, Player.Money);
        const string line = "今天是店長第一天當店長的日子。";
        // Just after the scene loads, only part of the line is shown, and a Space press completes
        // it at once.
        Assert.StartsWith(Text("Dialog"), line);
        Assert.InRange(Text("Dialog").Length, 1, line.Length - 1);
        Do("key Space");
        Assert.Equal(line, Text("Dialog"));
        Assert.Equal("早上．商店街", Text("View/Text"));
        Assert.Equal("Street", Sprite("Background"));
        Do("wait 1");
        Assert.Equal("BGM_01", Find<BGMControl>().GetComponent<AudioSource>().clip.name);

        // Two screen clicks move the scene to the shop, and the previous background stays on
        // FadeOutBackground.
        Do("click Screen", "click Screen");
        Assert.Equal(("Shop", "Street"), (Sprite("Background"), Sprite("FadeOutBackground")));
        Assert.Equal(("Girl_Main", "Girl_Main_0"), (Sprite("Character"), Sprite("Expression")));
        Assert.Equal("【小鈴】", Text("Name"));
        Assert.Null(Obj("View"));
        FinishStory();
        Assert.Equal((0, 80), (Player.StoryIndex, Player.Money));

        Do("click StoryButton", "wait 0.5", "key Space");
        Assert.Equal("【店長】", Text("Name"));
        Assert.NotNull(Obj("CharacterFade"));
        Do("click Screen", "click Screen");
        Assert.Null(Obj("CharacterFade"));
        // After the clicks, the dialog box is still away from its resting position, and it settles
        // at zero within a second.
        Assert.NotEqual(Vector3.zero, Obj("DialogBox").transform.localPosition);
        Do("wait 1");
        Assert.Equal(Vector3.zero, Obj("DialogBox").transform.localPosition);
        FinishStory();
        PlayStory();
        PlayStory();

        // The fifth story holds a choice; SelectB records SelectStatus 2 and OpenStatus 1 on
        // character 0's first event and adds one point at score index 2.
        Do("click StoryButton", "wait 0.5", "key Space", "click Screen");
        Assert.Equal(("先招呼小櫻", "先招呼雪乃"), (Text("SelectA/Text"), Text("SelectB/Text")));
        Do("click SelectB", "key Space");
        Assert.Equal("……謝謝，我只是來買本書。", Text("Dialog"));
        var chapter = Data.LocalGameCharacterData_Arr[0].LocalEventData_List[0];
        Assert.Equal((2, 1), (chapter.SelectStatus, chapter.OpenStatus));
        Assert.Equal(new[] { 0, 0, 1, 0, 0 }, Data.CharacherScore);
        Assert.Equal(1, Player.Chapter);

        Do("click Screen", "wait 1");
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal((4, 0), (Player.StoryIndex, Player.Money));
    }

    [Fact]
    public void RoundOverShowsItsUnlockMessagesOnceAndAllEndingsLeadToTheFinalStory()
    {
        Start();
        // Characters 1 to 3 are given EndIndex 3, and the player is placed at character 4's
        // ending, so finishing this story completes every route.
        var characters = Data.LocalGameCharacterData_Arr;
        (characters[1].EndIndex, characters[2].EndIndex, characters[3].EndIndex) = (3, 3, 3);
        (Player.Money, Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.CharacherOver) = (600, 4, 0, 1, 1);
        PlayStory();
        // The story spends all 600, sets CharacherOver to 2 and EndIndex to 1, and opens the
        // all-stories message.
        Assert.Equal((2, 0), (Player.CharacherOver, Player.Money));
        Assert.Equal(1, characters[4].EndIndex);
        Assert.Equal("恭喜你完成所有劇情", Text("Dialog/Message"));

        Do("click Dialog/SelectA", "wait 0.5");
        FinishStory();
        // After the final story, AllStoryOver is 2, Remove_Ads is 1 and the banner is destroyed.
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("AllStoryOver"), PlayerPrefs.GetInt("Remove_Ads")));
        Assert.Equal("destroyed", GoogleMobileAds.Api.BannerView.State);
        Assert.Equal(0, Player.StoryIndex);

        // Three messages appear in order, and after the last one the story button stays disabled.
        Assert.Equal("恭喜你完成本輪遊戲", Text("Dialog/Message"));
        Do("click Dialog/SelectA");
        Assert.Equal("時光回朔功能開啟\n 金錢獲得量兩倍", Text("Dialog/Message"));
        Do("click Dialog/SelectA");
        Assert.Equal("旅行功能開啟", Text("Dialog/Message"));
        Do("click Dialog/SelectA");
        Assert.Null(Obj("Dialog"));
        Assert.Equal("StoryButton is not interactable", Host.Run("click StoryButton"));

        Start();
        // After a restart only the round-over message returns; the two unlock messages do not.
        Assert.Equal("恭喜你完成本輪遊戲", Text("Dialog/Message"));
        Do("click Dialog/SelectA");
        Assert.Null(Obj("Dialog"));
    }

    [Fact]
    public void TheCommonRouteEndsInTheRouteItsChoicesFavour()
    {
        Start();
        Player.Money = 20000;
        // Forty common-route stories are played; pass i expects chapter i/5+1 and progress i%5*25,
        // so for i = 7 that is chapter 2 at 50/100. The last pass is not checked, because the
        // route changes there.
        for (var i = 0; i < 40; i++)
        {
            PlayStory();
            var show = Host.Show();
            if (i < 39) Assert.Contains($"TopBar/Chapter: 第 {i / 5 + 1} 章\nCanvas/TopBar/ChapterName: {Find<EventDataControl>().CharacterEvent_Arr[0].ChapterData_List[i / 5].Chapter}\nCanvas/TopBar/Progress: {i % 5 * 25}/100\n", show);
        }
        // The scores {0,4,2,2,0} favour character 1, so the route switches to 1, StoryIndex drops
        // to -1 and her entries open.
        Assert.Equal((1, -1), (Player.CharacherIndex, Player.StoryIndex));
        Assert.True(Data.LocalGameCharacterData_Arr[1].IsOpen);
        Assert.Equal(1, Data.Girl_Illustrated_Data[1].Status);
        Assert.Equal(new[] { 0, 4, 2, 2, 0 }, Data.CharacherScore);
        // Eleven more stories bring her to StoryIndex 10, which is shown as chapter 3 at 0/100.
        for (var i = 0; i < 11; i++) PlayStory();
        Assert.Equal((1, 10, 0), (Player.CharacherIndex, Player.StoryIndex, Player.CharacherOver));
        Assert.Contains("TopBar/Chapter: 第 3 章\nCanvas/TopBar/ChapterName: 最後的春天\nCanvas/TopBar/Progress: 0/100\n", Host.Show());
    }

    [Fact]
    public void AHeroinesLastChoicePicksHerEndingStory()
    {
        Start();
        (Player.Money, Player.CharacherIndex, Player.StoryIndex) = (5000, 3, 8);
        // At character 3's choice at index 8, SelectB sets IsEnd 2; the next story's data is then
        // the very list held at CharacterC_End_StoryData_List[1].
        PlayStory("SelectB");
        Assert.Equal((2, 1), (Player.IsEnd, Player.CharacherOver));
        Do("click StoryButton", "wait 0.5");
        Assert.Same(Find<StoryDataControl>().CharacterC_End_StoryData_List[1].StoryData_List, Story.StoryPlayer_Data.Story_Data);
    }

    [Theory]
    [InlineData(0, 2, 0, 3, 150)]
    [InlineData(1, 11, 0, 8, 1000)]
    [InlineData(2, 4, 0, 8, 800)]
    [InlineData(3, 1, 2, 8, 800)]
    [InlineData(4, 0, 1, 8, 600)]
    public void StoriesArePricedByRouteChapterAndEnding(int character, int storyIndex, int isEnd, int chapter, int price)
    {
        Start();
        (Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.Chapter) = (character, storyIndex, isEnd, chapter);
        // SetStoryData computes the price from the fields alone; for example, character 0 at story
        // 2 in chapter 3 costs 150.
        Story.SetStoryData();
        Assert.Equal(price, Story.StoryPlayer_Data.Price);
    }

    [Fact]
    public void ShortMoneyShowsADialogAndBuysNothing()
    {
        Start();
        Player.Money = 19;
        Do("click StoryButton", "wait 0.5");
        Assert.Equal("Main", Application.loadedLevelName);
        // With 19 against a price of 20, a dialog states the amount needed, and nothing is spent.
        Assert.Equal("金錢不足，這段劇情需要 20 元", Text("MoneyDialog/Message"));
        Assert.Equal(19, Player.Money);
        Do("click MoneyDialog/SelectA");
        Assert.Null(Obj("MoneyDialog"));
    }

    [Fact]
    public void TheNextStoryFollowsTheSavedOneAndRecordsItsOwnChoice()
    {
        Start();
        (Player.Money, Player.StoryIndex) = (5000, 18);
        Story.SetStoryData();
        // From saved index 18, the next story is 19, in chapter 3, with select event 3.
        Assert.Equal((19, 3, 3), (Story.StoryPlayer_Data.Story_Index, Story.StoryPlayer_Data.Chapter, Story.StoryPlayer_Data.SelectEventIndex));
        (Player.CharacherIndex, Player.StoryIndex) = (4, 3);
        PlayStory("SelectB");
        // The choice is recorded on character 4's first event and leaves character 0's fourth
        // event at 0.
        Assert.Equal(2, Data.LocalGameCharacterData_Arr[4].LocalEventData_List[0].SelectStatus);
        Assert.Equal(0, Data.LocalGameCharacterData_Arr[0].LocalEventData_List[3].SelectStatus);
    }
}
