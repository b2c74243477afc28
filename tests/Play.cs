using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh with its saved data in a temporary folder, drives it with the
/// commands a person types, and fails if a script threw.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Restart();
    }

    public void Dispose()
    {
        Directory.Delete(data, true);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>A new run of the program on the same saved data.</summary>
    protected static void Restart()
    {
        Data.TimeScaleOur = 1f;
        Data.TimeScaleReal = 1f;
        UnityEngine.Random.InitState(1);
        Game.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal(string.Empty, Game.Command(command));
        }
    }

    protected static void ToMenu()
    {
        Do("wait 6.5");
        Assert.Equal("Menu", Scene);
    }

    /// <summary>Opens the level from the menu and waits out its countdown.</summary>
    protected static void ToLevel(int level, bool countdown = true)
    {
        ToMenu();
        Do("click Levels", "click Level" + level, "wait 2.1");
        Assert.Equal("Level" + level, Scene);
        if (countdown)
        {
            Do("wait 3.1");
        }
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static int Score
    {
        get { return Data.Instance.TotalScore + Data.Instance.TempScore; }
    }

    protected static int Balls(string name)
    {
        return GameObject.FindGameObjectsWithTag(Tags.BALL).Count(x => x.name.StartsWith(name));
    }

    protected static Player Player
    {
        get { return Find("Player").GetComponent<Player>(); }
    }

    /// <summary>Drops a bonus beside the player, as a split would.</summary>
    protected static void DropBonus(Bonuses type, float dx)
    {
        Vector3 at = Find("Player").transform.position;
        Object.Instantiate(Data.Instance.GetBonus(type), new Vector3(at.x + dx, at.y, 0f), Quaternion.identity);
    }
}
