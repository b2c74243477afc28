/*
 * Tests the game end to end. Each fact reaches a scene through helpers inherited from Play, runs
 * scripted steps such as waits, clicks, holds, releases and key presses through Do, and then
 * checks named objects, UI text and images, Data and ManagerGame state, saved PlayerPrefs and the
 * sound log. Sounds are checked against Engine.Sounds, which AudioSource.PlayOneShot fills with
 * the clip name and volume, so a muted game shows as an empty list or a volume of 0. Several facts
 * call Restart and return to the menu to check that saved scores and settings are read back. Job20
 * builds its own panels instead of loading a scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job in shared/JOBS.md, in its order.</summary>
public class JobTests : Play
{
    [Fact]
    public void Job01_StartShowsSplashKeepsHelpersThenMenu()
    {
        Assert.Equal("Loading", Scene);
        Do("wait 5");
        // A range is asserted so that small differences in where the 5-second wait ends still
        // pass.
        Assert.InRange(Find("LoadBar").GetComponent<Image>().fillAmount, 0.78f, 0.81f);
        for (int i = 1; i <= 5; i++)
        {
            Assert.True(Find("Character" + i).GetComponent<Animator>().enabled);
        }
        Do("wait 1.5");
        Assert.Equal("Menu", Scene);
        // Assert.Single fails on a duplicate, so carrying the helper object from the splash into
        // the menu must not leave a second copy.
        GameObject helper = Assert.Single(GameObject.FindGameObjectsWithTag(Tags.HELPER));
        Assert.NotNull(helper.GetComponent<Data>());
        Assert.NotNull(helper.GetComponent<AudioHelper>());
        Assert.NotNull(helper.GetComponent<DataBaseHelper>());
        Assert.NotNull(helper.GetComponent<HighScoreHelper>());
        Assert.NotNull(helper.GetComponent<SceneHelper>());
        Assert.NotNull(helper.GetComponent<AdsManager>());
        Assert.NotNull(helper.GetComponent<AndroidLog>());
    }

    [Fact]
    public void Job02_MenuResetsTheRunAndShowsSavedScores()
    {
        ToLevel(1);
        // The single harpoon shot scores 100, and quitting with Yes plays wallMove at full volume
        // before the menu loads about a second later.
        Do("wait 1", "click Fire", "wait 1", "click Quit", "click Yes", "wait 1.1");
        Assert.Equal("Menu", Scene);
        Assert.Contains("wallMove (volume 1)", Engine.Sounds);
        // The menu resets the run to 5 lives and a score of 0, while the first high-score row
        // keeps the 100 points dated today.
        Assert.Equal(5, Data.Instance.PlayerLife);
        Assert.Equal(0, Score);
        Assert.Equal("100", TextOf("Score1"));
        Assert.Equal(DateTime.Now.ToShortDateString(), TextOf("Date1"));
    }

    [Fact]
    public void Job03_PlayAndLevelSelectCloseTheWallsAndLoad()
    {
        ToMenu();
        // Cancel must remove the level window, so Levels is clicked a second time to pick Level5.
        Do("click Levels", "click Cancel");
        Assert.Null(Find("WindowLevelPlay"));
        Do("click Levels", "click Level5", "wait 1");
        // One second after the choice the menu walls' animator state is 1 and the menu is still
        // loaded; the level appears only after another second.
        Assert.Equal(1, Find("MenuWalls").GetComponent<Animator>().GetInteger("state"));
        Assert.Equal("Menu", Scene);
        Do("wait 1");
        Assert.Equal("Level5", Scene);
        // After a Restart, Play must lead to Level1 within 2 seconds.
        Restart();
        ToMenu();
        Do("click Play", "wait 2");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void Job04_ExitQuitsAfterItsAnimationAndSavesTheScore()
    {
        ToMenu();
        // At 2.6 seconds the engine still runs with the player's animator in state 2, and by 2.9
        // seconds Application.Quit has set Engine.Running to false.
        Do("click Exit", "wait 2.6");
        Assert.True(Engine.Running);
        Assert.Equal(2, Find("MenuPlayer").GetComponent<Animator>().GetInteger("state"));
        Do("wait 0.3");
        Assert.False(Engine.Running);
        // A default of -1 tells a missing SCORE_KEY apart from a saved score of 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SCORE_KEY", -1));
    }

    [Fact]
    public void Job05_SoundSwitchIsSavedAndSilences()
    {
        ToMenu();
        Do("click Sound");
        Assert.Equal("disableSound", Find("Sound").GetComponent<Image>().sprite.name);
        Assert.Equal(0f, Find("Torch").GetComponent<AudioSource>().volume);
        Assert.Contains("false", PlayerPrefs.GetString("SETTINGS_KEY", ""));
        // The log is cleared so that only sounds from the next 6 seconds of play count, and none
        // may be recorded while sound is off.
        Engine.Sounds.Clear();
        Do("click Play", "wait 6");
        Assert.Empty(Engine.Sounds);
        // After Restart the menu must read the switch back from PlayerPrefs and show it as off.
        Restart();
        ToMenu();
        Assert.Equal("disableSound", Find("Sound").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void Job06_LevelStartsWithACountdown()
    {
        ToLevel(3, false);
        Do("wait 0.1");
        Assert.Equal("3", TextOf("Countdown"));
        Assert.True(Data.Instance.Pause);
        Assert.Equal("3", TextOf("Level"));
        Assert.Equal("Background2", Find("Background").GetComponent<Image>().sprite.name);
        // The third argument is a precision in decimal places, so -8.89 is compared to two places.
        Assert.Equal(-8.89f, Find("WallColliderLeft").transform.position.x, 2);
        Assert.Equal(1f, Find("TimeBar").GetComponent<Image>().fillAmount);
        Assert.Equal(5, Data.Instance.PlayerLife);
        Assert.Equal("yesLife", Find("Life5").GetComponent<Image>().sprite.name);
        // Once the 3-second countdown is over, the pause ends and the start window is gone.
        Do("wait 3");
        Assert.False(Data.Instance.Pause);
        Assert.Null(Find("StartWindow"));
    }

    [Fact]
    public void Job07_PlayerWalksWhileHeldAndStopsOnRelease()
    {
        ToLevel(1, false);
        // Walking is blocked during the countdown: holding Right for 0.5 seconds leaves x at 0.
        Do("hold Right", "wait 0.5");
        Assert.Equal(0f, Find("Player").transform.position.x);
        Do("release Right", "wait 3", "hold Right", "wait 0.5", "release Right");
        float x = Find("Player").transform.position.x;
        // After the countdown, 0.5 seconds of holding Right moves the player about 2 units, which
        // is about 4 units a second.
        Assert.InRange(x, 1.9f, 2.1f);
        Do("wait 0.2");
        // Exact equality after 0.2 more seconds shows that the player stops at once on release,
        // with no drift.
        Assert.Equal(x, Find("Player").transform.position.x);
    }

    [Fact]
    public void Job08_HarpoonSplitsABallAndScores()
    {
        ToLevel(1);
        Do("wait 1", "click Fire");
        // While the chain clone exists the player cannot fire. One second later the big ball has
        // become two medium balls worth 100 points, and firing is allowed again.
        Assert.NotNull(Find("Chain(Clone)"));
        Assert.False(Player.isAttackAvaliable);
        Do("wait 1");
        Assert.Equal(2, Balls("BallMedium"));
        Assert.Equal(0, Balls("BallBig"));
        Assert.Equal(100, Score);
        Assert.True(Player.isAttackAvaliable);
    }

    [Fact]
    public void Job09_SplitDropsABonusThatIsTakenByWalkingIntoIt()
    {
        ToLevel(1, false);
        // A 100 percent drop chance and a bonus list holding only ThreeCoins are meant to make the
        // split from key Q drop a ThreeCoins bonus.
        ManagerGame.instance.bonusDropPercents = 100f;
        ManagerGame.instance.level.bonus.RemoveAll(x => x != Bonuses.ThreeCoins);
        Do("key Q", "wait 1");
        GameObject bonus = Find("BonusThreeCoins(Clone)");
        // The dropped bonus must come to rest near y = -2.8, compared to one decimal place.
        Assert.Equal(-2.8f, bonus.transform.position.y, 1);
        DropBonus(Bonuses.OneCoin, 2f);
        Do("wait 2.1", "hold Right", "wait 0.5", "release Right");
        Assert.Null(Find("BonusOneCoin(Clone)"));
        Assert.Equal(100 + 300, Score);
        // Five more seconds later the ThreeCoins bonus must no longer exist.
        Do("wait 5");
        Assert.Null(Find("BonusThreeCoins(Clone)"));
    }

    [Fact]
    public void Job10_BallHitCostsALifeAndRestartsTheLevel()
    {
        ToLevel(1);
        // With no shot fired, 3 seconds are enough for a ball to hit the player: a life is lost,
        // Player.Death is set and HalloBlack appears.
        Do("wait 3");
        Assert.Equal(4, Data.Instance.PlayerLife);
        Assert.True(Player.Death);
        Assert.NotNull(Find("HalloBlack"));
        Do("release Left", "wait 0.1");
        Assert.Equal(4, Player.GetComponent<Animator>().GetInteger("state"));
        // Clicking Quit while the player is dead must not open the quit dialog.
        Do("click Quit");
        Assert.Null(Find("QuitWindow"));
        Do("wait 3");
        // Three seconds later the level restarts with its countdown, the player is alive again and
        // the fifth life icon shows as lost.
        Assert.Equal("3", TextOf("Countdown"));
        Assert.False(Player.Death);
        Assert.Equal("notLife", Find("Life5").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void Job11_TimeOverShowsItsPanelAndRestarts()
    {
        ToLevel(1);
        // The bonus is chosen as 0.05 minus timeCoeff times LevelTime, so the test expects about
        // 0.05 of time to remain and the panel to show within 0.2 seconds.
        ManagerGame.instance.SetTimeBonus(0.05f - ManagerGame.instance.timeCoeff * Scenes.LevelTime);
        Do("wait 0.2");
        Assert.NotNull(Find("TimeIsOverWindow"));
        Assert.Equal(4, Data.Instance.PlayerLife);
        Assert.Contains("timeIsOver (volume 1)", Engine.Sounds);
        Do("wait 2.5");
        Assert.Equal("3", TextOf("Countdown"));
        Assert.Equal(1f, Find("TimeBar").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void Job12_ClearedLevelScoresTheTimeLeftAndGoesOn()
    {
        ToLevel(1);
        // Three Q presses turn the big ball into 2 medium balls, then 4 small ones, then clear
        // them. The splits are worth 100 + 2 × 150 + 4 × 200 = 1200 points.
        Do("key Q", "key Q", "key Q", "wait 0.6");
        Assert.True(Data.Instance.Pause);
        int splits = 100 + 2 * 150 + 4 * 200;
        Do("wait 2");
        // The time left adds 1700 to 1800 on top of 1200, so the score must lie between 2900 and
        // 3000, and timeCoeff must be used up to 0 or less.
        Assert.InRange(Score, splits + 1700, splits + 1800);
        Assert.True(ManagerGame.instance.timeCoeff <= 0f);
        Do("wait 1");
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void Job13_QuitDialogPausesResumesOrLeaves()
    {
        ToLevel(1);
        Do("click Quit");
        Assert.NotNull(Find("QuitWindow"));
        Assert.True(Data.Instance.Pause);
        Do("click No");
        Assert.Null(Find("QuitWindow"));
        Assert.False(Data.Instance.Pause);
        // Yes leaves for the menu after about a second, as in Job02.
        Do("click Quit", "click Yes", "wait 1.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void Job14_GameOverStoresTheHighScoreAcrossRestarts()
    {
        ToLevel(1);
        // Starting from one life, the hit that comes within 10 seconds ends the game.
        Data.Instance.PlayerLife = 1;
        Do("wait 1", "click Fire", "wait 10");
        Assert.Equal(0, Data.Instance.PlayerLife);
        Assert.NotNull(Find("LoseWindow"));
        // The predicate requires exactly one tagged ball whose SpriteRenderer is still enabled.
        Assert.Single(GameObject.FindGameObjectsWithTag(Tags.BALL), x => x.GetComponent<SpriteRenderer>().enabled);
        Do("click Menu", "wait 1.1");
        Assert.Equal("Menu", Scene);
        Restart();
        ToMenu();
        Assert.Equal(0, Score);
        Assert.Equal("100", TextOf("Score1"));
        // Only one score row is filled: the game-over score of 100 is row 1, and row 2 stays empty
        // after Restart.
        Assert.Equal(string.Empty, TextOf("Score2"));
    }

    [Fact]
    public void Job15_RewardedVideoPaysAndChartboostLogs()
    {
        // Console output is captured only around the ad click and restored in finally, so a
        // failing step cannot leave later tests writing into the StringWriter.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            ToMenu();
            Do("click Ad");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("EARN MONEY", output.ToString());
        // The Chartboost lines are read from log.txt in the folder that
        // Application.persistentDataPath gives.
        string log = File.ReadAllText(Path.Combine(Application.persistentDataPath, "log.txt"));
        Assert.Contains("LOG: didInitialize: True", log);
        Assert.Contains("LOG: didCacheRewardedVideo: Default", log);
    }

    [Fact]
    public void Job16_DoorOpensWhenItsSideIsCleared()
    {
        ToLevel(10, false);
        GameObject door = Find("DoorBottom");
        // Every ball left of x = 3 is split every 0.1 seconds until none remain there, which
        // clears the door's side without firing.
        while (GameObject.FindGameObjectsWithTag(Tags.BALL).Any(x => x.transform.position.x < 3f))
        {
            foreach (GameObject ball in GameObject.FindGameObjectsWithTag(Tags.BALL).Where(x => x.transform.position.x < 3f))
            {
                ball.GetComponent<Ball>().Split();
            }
            Do("wait 0.1");
        }
        // Right after the side is cleared the door still has speed 0. Half a second later the
        // bottom door moves at -5 and the top door at 5.
        Assert.Equal(0f, door.GetComponent<WallTopDown>().speed);
        Do("wait 0.5");
        Assert.Equal(-5f, door.GetComponent<WallTopDown>().speed);
        Assert.Equal(5f, Find("DoorTop").GetComponent<WallTopDown>().speed);
        Do("wait 3");
        // After 3 more seconds one ball behind the door is counted, and the bottom door lies
        // between y = -6 and -5.
        Assert.Equal(1, Balls("BallBehindDoor"));
        Assert.InRange(door.transform.position.y, -6f, -5f);
    }

    [Fact]
    public void Job17_KeyQSplitsEveryBall()
    {
        ToLevel(1);
        // Each Q press splits every ball once: 1 big ball gives 2 medium ones, and those give 4
        // small ones.
        Do("key Q");
        Assert.Equal(2, Balls("BallMedium"));
        Do("key Q");
        Assert.Equal(4, Balls("BallSmall"));
    }

    [Fact]
    public void Job18_SavedDataRoundTrips()
    {
        ToMenu();
        DataBaseHelper db = DataBaseHelper.Instance;
        Assert.Equal(2, db.GetLastLevel());
        db.SaveLastLevel(7);
        Assert.Equal(7, db.GetLastLevel());
        // Each value is cleared before it is read back (TotalScore to 0, Settings.Instanse to
        // null), so the checked values must come from storage.
        Data.Instance.TotalScore = 1234;
        db.SaveScore();
        Data.Instance.TotalScore = 0;
        db.GetScore();
        Assert.Equal(1234, Data.Instance.TotalScore);
        db.SaveSettings(false);
        Settings.Instanse = null;
        db.GetSettings();
        Assert.False(Settings.Instanse.isSound);
    }

    [Fact]
    public void Job19_TimeIsFormatted()
    {
        // 75.5 seconds is 1 minute and 15 seconds, plus the 0.5 shown as 50 in the long form. The
        // UI form drops the fraction.
        Assert.Equal("1:15:50", Assets.Scripts.Helpers.Converter.TimeToString(75.5f));
        Assert.Equal("1:15", Assets.Scripts.Helpers.Converter.TimeToUIString(75.5f));
    }

    [Fact]
    public void Job20_MenuPanelShowsTheOneAsked()
    {
        PanelActivityController loadGame = Panel(MenuState.LoadGame);
        PanelActivityController results = Panel(MenuState.Results);
        // One frame is run before the checks. After it, the LoadGame panel shows its content and
        // the Results panel hides its content.
        Engine.Frame();
        Assert.True(loadGame.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(results.transform.GetChild(0).gameObject.activeSelf);
        // Firing SET_ACTIVE_PANEL with Results swaps which panel's first child is active, without
        // running another frame.
        EventManager.instance.FireEvent(EventManager.SET_ACTIVE_PANEL, MenuState.Results);
        Assert.False(loadGame.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(results.transform.GetChild(0).gameObject.activeSelf);
    }

    /// <summary>
    /// Builds a panel named after the state, with one child, Content. The object stays inactive
    /// while the controller is added and its panel field is set, and is then enabled, so the state
    /// is in place before the object becomes active.
    /// </summary>
    static PanelActivityController Panel(MenuState state)
    {
        GameObject panel = new GameObject(state.ToString());
        new GameObject("Content").transform.parent = panel.transform;
        panel.SetActive(false);
        PanelActivityController controller = panel.AddComponent<PanelActivityController>();
        controller.panel = state;
        panel.SetActive(true);
        return controller;
    }
}
