/*
 * Checks the Main top bar, first on a fresh save and then after player progress is saved and the
 * game is restarted.
 */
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
        // The saved fields come back on the restart; with IsEnd 1 and CharacherOver 2, progress
        // reads 100/100 and the chapter name changes.
        Data.SavePlayerData();
        Start();
        var show = Host.Show();
        Assert.Contains("TopBar/Money: 1234\n", show);
        Assert.Contains("TopBar/ChapterName: 櫻花下的約定\n", show);
        Assert.Contains("TopBar/Progress: 100/100\n", show);
    }
}
