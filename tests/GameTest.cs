using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's host, in a save folder of its own.</summary>
public abstract class GameTest : IDisposable
{
    readonly string save = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static LocalDataControl Data => Find<LocalDataControl>();

    /// <summary>The active object of that name or path end, or null.</summary>
    protected static GameObject Obj(string name) =>
        Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && (g.name == name || Host.Path(g).EndsWith("/" + name)));
    protected static PlayerData Player => Data.Player_Data;

    /// <summary>Starts the game on its save folder and, unless told not to, clicks through Title to Main.</summary>
    protected void Start(bool toMain = true)
    {
        Host.Start(save);
        UnityEngine.Random.InitState(7);
        if (toMain) Do("click StartButton", "wait 0.5");
    }

    /// <summary>Runs commands, each of which must report nothing and make no script throw.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.Equal("", Host.Run(command));
            Assert.Empty(Engine.Errors);
        }
    }

    /// <summary>Buys and plays the next story, picking option (SelectA or SelectB) at its choice, back to Main.</summary>
    protected static void PlayStory(string option = "SelectA")
    {
        Do("click StoryButton", "wait 0.5");
        FinishStory(option);
    }

    /// <summary>Plays the story that is on to its end, picking option at its choice, back to Main.</summary>
    protected static void FinishStory(string option = "SelectA")
    {
        Assert.Equal("Story", Application.loadedLevelName);
        for (var i = 0; i < 300 && Application.loadedLevelName == "Story"; i++)
            Do(Find<StorySelectControl>() != null ? "click " + option : "key Space");
        Assert.Equal("Main", Application.loadedLevelName);
        Do("wait 0.5");
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(save)) Directory.Delete(save, true);
    }
}
