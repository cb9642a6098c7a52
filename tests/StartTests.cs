using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FreshSaveReachesMainWithTheTopBar()
    {
        Start();
        var show = Host.Show();
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Contains("TopBar/Money: 0\n", show);
        Assert.Contains("TopBar/Achievement: 0\n", show);
        Assert.Contains("TopBar/Chapter: 第 1 章\n", show);
        Assert.Contains("TopBar/ChapterName: 初次見面\n", show);
        Assert.Contains("TopBar/Progress: 0/100\n", show);
    }

    [Fact]
    public void SavedProgressShowsAfterARestart()
    {
        Start();
        Player.Money = 1234;
        Player.CharacherIndex = 1;
        Player.StoryIndex = 2;
        Player.IsEnd = 1;
        Player.CharacherOver = 2;
        Data.SavePlayerData();
        Start();
        var show = Host.Show();
        Assert.Contains("TopBar/Money: 1234\n", show);
        Assert.Contains("TopBar/ChapterName: 櫻花下的約定\n", show);
        Assert.Contains("TopBar/Progress: 100/100\n", show);
    }

    [Fact]
    public void CommonRouteEndOpensTheRouteTheScoresPick()
    {
        Start();
        Data.CharacherScore = new[] { 0, 1, 3, 1, 0 };
        Data.SaveStoryData(new StoryPlayerData { Character_Index = 0, Story_Index = 39 });
        Assert.Equal(2, Player.CharacherIndex);
        Assert.Equal(-1, Player.StoryIndex);
        Assert.True(Data.LocalGameCharacterData_Arr[2].IsOpen);
        Assert.Equal(1, Data.Girl_Illustrated_Data[2].Status);
        Assert.False(Data.LocalGameCharacterData_Arr[1].IsOpen);
    }

    [Fact]
    public void RouteStoriesRunOnThenTheLastSetsTheEndingFromItsChoice()
    {
        Start();
        Data.SaveStoryData(new StoryPlayerData { Character_Index = 3, Story_Index = 0 });
        Assert.Equal((3, 0, 0, 0), (Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.CharacherOver));
        Data.LocalGameCharacterData_Arr[3].LocalEventData_List[1].SelectStatus = 2;
        Data.SaveStoryData(new StoryPlayerData { Character_Index = 3, Story_Index = 9 });
        Assert.Equal((3, 9, 2, 1), (Player.CharacherIndex, Player.StoryIndex, Player.IsEnd, Player.CharacherOver));
    }

    [Fact]
    public void EndingStoriesEndTheRoundAndAllOfThemEndTheGame()
    {
        Start();
        var characters = Data.LocalGameCharacterData_Arr;
        (characters[1].EndIndex, characters[2].EndIndex, characters[3].EndIndex) = (3, 3, 1);
        (Player.CharacherIndex, Player.IsEnd, Player.CharacherOver) = (3, 2, 1);
        Data.SaveStoryData(new StoryPlayerData { Character_Index = 3 });
        Assert.Equal(2, Player.CharacherOver);
        Assert.Equal(3, characters[3].EndIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("OneStoryOver"));
        Assert.Equal(0, PlayerPrefs.GetInt("AllStoryOver"));

        (Player.CharacherIndex, Player.IsEnd) = (4, 1);
        Data.SaveStoryData(new StoryPlayerData { Character_Index = 4 });
        Assert.Equal(1, characters[4].EndIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("AllStoryOver"));
    }

    [Fact]
    public void ChoicesAreRecordedWithTheirScoreAndRevealBothOptionsWhenChanged()
    {
        Start();
        var choice = new SelectClass { SelectName = "A", beau = 1, point = 2 };
        Data.SaveEventData(choice, new StoryPlayerData { Character_Index = 0, SelectEventIndex = 3 });
        var chapter = Data.LocalGameCharacterData_Arr[0].LocalEventData_List[3];
        Assert.Equal((1, 1), (chapter.SelectStatus, chapter.OpenStatus));
        Assert.Equal(4, Player.Chapter);
        Assert.Equal(2, Data.CharacherScore[2]);

        Data.SetEventSelect("A", 3);
        Assert.Equal((1, 1), (chapter.SelectStatus, chapter.OpenStatus));
        Data.SetEventSelect("B", 3);
        Assert.Equal((2, 2), (chapter.SelectStatus, chapter.OpenStatus));

        Data.SaveEventData(new SelectClass { SelectName = "B", beau = -1 }, new StoryPlayerData { Character_Index = 1, SelectEventIndex = 2 });
        Assert.Equal(2, Data.LocalGameCharacterData_Arr[1].LocalEventData_List[2].SelectStatus);
        Assert.Equal(4, Player.Chapter);
        Assert.Equal(new[] { 0, 0, 2, 0, 0 }, Data.CharacherScore);
    }

    [Fact]
    public void CleaningClearsFromAChapterOnAndNothingPastTheEnd()
    {
        Start();
        var chapters = Data.LocalGameCharacterData_Arr[0].LocalEventData_List;
        for (var i = 0; i < 8; i++) Data.SetEventSelect("A", i);
        Data.CleanCharacterEventData(0, 8);
        Assert.All(chapters, c => Assert.Equal(1, c.SelectStatus));
        Data.CleanCharacterEventData(0, 5);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 0, 0, 0 }, chapters.Select(c => c.SelectStatus));
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 0, 0, 0 }, chapters.Select(c => c.OpenStatus));
    }
}
