using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's host, in a save folder of its own.</summary>
public abstract class GameTest : IDisposable
{
    readonly string save = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static LocalDataControl Data => Find<LocalDataControl>();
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

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(save)) Directory.Delete(save, true);
    }
}
