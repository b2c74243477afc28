/*
 * Exercises the game's rules through the Play base class. Each fact opens a level, sets ball,
 * timer or score state directly or drops a bonus beside the player, advances time with typed
 * commands, and then checks scene objects, counters or Time.timeScale. A fact that calls Restart
 * partway through starts a new run on the same saved folder. That run checks either a second case
 * or data that must survive the restart.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void BallsSplitInTwoOrThreeNoneAboveThreeAndTheSmallestBreaks()
    {
        // Passing false skips the countdown wait, so the balls can be changed before play starts.
        ToLevel(1, false);
        Ball big = Find("BallBig").GetComponent<Ball>();
        // Forcing the split count to 3 checks that a split of three is honoured. The next split
        // forces 4 and expects the medium count to drop from 3 to 2, with no small balls yet.
        big._countCreateNextBall = 3;
        big.Split();
        Do("wait 0.1");
        Assert.Equal(3, Balls("BallMedium"));
        Find("BallMedium(Clone)").GetComponent<Ball>()._countCreateNextBall = 4;
        Find("BallMedium(Clone)").GetComponent<Ball>().Split();
        Do("wait 0.1");
        Assert.Equal(2, Balls("BallMedium"));
        Assert.Equal(0, Balls("BallSmall"));
        Do("key Q");
        Assert.Equal(4, Balls("BallSmall"));
        // Clearing the recorded sounds means only break sounds from the final key press are
        // counted.
        Engine.Sounds.Clear();
        Do("key Q");
        Assert.Equal(0, Balls("Ball"));
        Assert.Equal(4, Engine.Sounds.Count(x => x.StartsWith("ballBrocken_1")));
        // The expected score follows the counts traced above: one big ball, three medium balls and
        // four small balls destroyed.
        Assert.Equal(100 + 3 * 150 + 4 * 200, Score);
    }

    [Fact]
    public void CoinsDollarsAndClockChangeTheirCounters()
    {
        ToLevel(1, false);
        DropBonus(Bonuses.OneCoin, 0f);
        Do("wait 0.1");
        DropBonus(Bonuses.ThreeCoins, 0f);
        Do("wait 0.1");
        // Both coin bonuses are picked up before the score is read, so 900 is their combined
        // effect.
        Assert.Equal(900, Score);
        DropBonus(Bonuses.Dollar, 0f);
        Do("wait 0.1");
        DropBonus(Bonuses.Dollar, 0f);
        Do("wait 0.1");
        // Lives stay at 5 after two dollars and reach 6 only on the third, so one life is gained
        // per three dollars.
        Assert.Equal(5, Data.Instance.PlayerLife);
        DropBonus(Bonuses.Dollar, 0f);
        Do("wait 0.1");
        Assert.Equal(6, Data.Instance.PlayerLife);

        // Taking 7 seconds off the timer first lets the clock's effect show in timeCoeff *
        // LevelTime, which must land between 57 and 58.
        ManagerGame.instance.SetTimeBonus(-7f);
        DropBonus(Bonuses.AlarmClock, 0f);
        Do("wait 3");
        Assert.InRange(ManagerGame.instance.timeCoeff * Scenes.LevelTime, 57f, 58f);
        DropBonus(Bonuses.AlarmClock, 0f);
        Do("wait 0.1");
        // A second clock brings timeCoeff back to about 1.
        Assert.InRange(ManagerGame.instance.timeCoeff, 0.99f, 1f);
    }

    [Fact]
    public void SlowMotionLastsFiveSeconds()
    {
        ToLevel(1, false);
        DropBonus(Bonuses.MDeceleration, 0f);
        Do("wait 0.1");
        Assert.Equal(0.5f, Time.timeScale);
        // The checks at 4.9 and 5.1 seconds after pickup bracket the end of the slowdown.
        Do("wait 4.8");
        Assert.Equal(0.5f, Time.timeScale);
        Do("wait 0.2");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SpikesLeaveAPrickleAndSpringAndHarpoonRearmAtTheCeiling()
    {
        ToLevel(1, false);
        DropBonus(Bonuses.BoomWithSpikes, 0f);
        // Without the countdown wait in ToLevel, the 3.1-second wait covers the countdown before
        // Fire can act.
        Do("wait 3.1", "click Fire", "wait 0.9");
        GameObject prickle = Find("Prickle");
        // A precision of 1 compares the two values rounded to one decimal place.
        Assert.Equal(3.4f, prickle.transform.position.y, 1);
        Assert.False(Player.isAttackAvaliable);
        Do("wait 2");
        Assert.Null(Find("Prickle"));
        Assert.True(Player.isAttackAvaliable);

        Restart();
        ToLevel(1, false);
        DropBonus(Bonuses.Spring, 0f);
        Do("wait 3.1", "click Fire");
        Assert.NotNull(Find("Spring(Clone)"));
        Do("wait 1.2");
        Assert.Null(Find("Spring(Clone)"));
        Assert.True(Player.isAttackAvaliable);
        DropBonus(Bonuses.ConventionalBoom, 0f);
        Do("wait 0.1", "click Fire");
        Assert.NotNull(Find("Chain(Clone)"));
    }

    [Fact]
    public void TurretIsPlacedFiresAndIsCaughtBackButNotTakenTwice()
    {
        ToLevel(1, false);
        DropBonus(Bonuses.HandHeldTurret, 0f);
        Do("wait 3.1", "click Fire");
        GameObject turret = Find("Turret(Clone)");
        Assert.False(Player.isTurretInHands);
        // Catching a second turret bonus while one turret is placed must not put a turret back in
        // the player's hands.
        DropBonus(Bonuses.HandHeldTurret, 0f);
        Do("wait 0.1");
        Assert.False(Player.isTurretInHands);
        Do("click Fire");
        Assert.NotNull(Find("TurretBullet(Clone)"));
        Do("wait 0.9", "hold Right", "wait 0.3", "release Right", "click Fire");
        // Assert.Null would fail here. A destroyed Unity object still exists as a C# reference,
        // and only Unity's overloaded == reports it as null.
        Assert.True(turret == null);
        Assert.True(Player.isTurretInHands);
    }

    [Fact]
    public void ShieldAbsorbsOneHitThenFades()
    {
        ToLevel(1, false);
        DropBonus(Bonuses.ProtectiveShield, 0f);
        // This wait includes the countdown. Lives and Death are read while the shield object still
        // exists.
        Do("wait 5.8");
        Assert.Equal(5, Data.Instance.PlayerLife);
        Assert.False(Player.Death);
        Assert.NotNull(Find("Shield"));
        Do("wait 3.5");
        Assert.Null(Find("Shield"));
        Assert.False(Player.GetComponent<PlayerSchield>().isSchield);
    }

    [Fact]
    public void TimeOverOnTheLastLifeEndsTheGameAndLevel21GoesOn()
    {
        ToLevel(1);
        Data.Instance.PlayerLife = 1;
        // The bonus cancels the current timeCoeff * LevelTime except for 0.05, so time runs out
        // almost at once. With one life left, the lose window replaces the time-over window.
        ManagerGame.instance.SetTimeBonus(0.05f - ManagerGame.instance.timeCoeff * Scenes.LevelTime);
        Do("wait 2.2");
        Assert.Equal(0, Data.Instance.PlayerLife);
        Assert.Null(Find("TimeIsOverWindow"));
        Assert.NotNull(Find("LoseWindow"));

        Restart();
        ToLevel(21);
        // On Level21, running out of time moves the game to Level22 and costs no life.
        ManagerGame.instance.SetTimeBonus(0.05f - ManagerGame.instance.timeCoeff * Scenes.LevelTime);
        Do("wait 1.2");
        Assert.Equal("Level22", Scene);
        Assert.Equal(5, Data.Instance.PlayerLife);
    }

    [Fact]
    public void Level25ShowsTheWinPanelInsteadOfANextLevel()
    {
        ToLevel(25);
        Do("key Q", "key Q", "key Q", "wait 4");
        Assert.Equal("Level25", Scene);
        Assert.NotNull(Find("WinWindow"));
    }

    [Fact]
    public void HighScoreTableKeepsSixHighestFirstWithoutZeroOrTwins()
    {
        ToMenu();
        HighScoreHelper table = HighScoreHelper.Instance;
        foreach (int score in new[] { 300, 700, 100, 500, 600, 200 })
        {
            table.CheckNewHighScore(score);
        }
        // A score of 0 is rejected. A score of 50 is below the lowest entry of the full six-entry
        // table.
        table.CheckNewHighScore(0);
        table.CheckNewHighScore(50);
        Assert.Equal(new[] { 700, 600, 500, 300, 200, 100 }, table.highScore.Select(x => x.score));
        table.CheckNewHighScore(400);
        Assert.Equal(new[] { 700, 600, 500, 400, 300, 200 }, table.highScore.Select(x => x.score));
        // Marking the existing 600 entry shows that a repeated score refreshes that entry's date
        // rather than adding a twin.
        table.highScore[1].date = "old";
        table.CheckNewHighScore(600);
        Assert.Equal(new[] { 700, 600, 500, 400, 300, 200 }, table.highScore.Select(x => x.score));
        Assert.Equal(DateTime.Now.ToShortDateString(), table.highScore[1].date);
        Restart();
        ToMenu();
        // After a restart, the menu shows the sixth entry, so the table is kept in saved data.
        Assert.Equal("200", TextOf("Score6"));
    }

    [Fact]
    public void ANewLevelIsNeverShownBeforeItsScriptsStart()
    {
        ToMenu();
        Do("click Play");
        // Stepping about one frame at a time makes the first frame of the new scene the one that
        // gets checked.
        while (Scene == "Menu")
        {
            Do("wait 0.0167");
        }
        Assert.Equal("1", TextOf("Level"));
        Assert.Null(Find("LoseWindow"));
    }

    [Fact]
    public void SoundIsOnWhenNothingIsSaved()
    {
        ToMenu();
        // Each test uses a fresh temporary folder, so no sound setting has been saved here.
        Assert.True(Settings.Instanse.isSound);
        Assert.Equal("enableSound", Find("Sound").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void LevelMechanics()
    {
        ToLevel(15);
        Do("key Q", "key Q", "key Q", "wait 1.1");
        // Once the balls are cleared, each left and right door pair moves in opposite directions
        // at speed 3.
        Assert.Equal(new[] { -3f, 3f, -3f, 3f }, new[] { "DoorLeftBottom", "DoorLeftTop", "DoorRightBottom", "DoorRightTop" }.Select(x => Find(x).GetComponent<WallTopDown>().speed));

        Restart();
        ToLevel(12);
        Do("wait 1");
        Assert.InRange(Find("MovingWall").transform.position.x, 3.7f, 3.9f);
        Do("key Q", "key Q", "key Q", "wait 0.6");
        Assert.Null(Find("MovingWall"));

        Restart();
        ToLevel(21, false);
        Assert.Equal(0, Balls("Ball"));
        // A medium ball, launched upward, stays below the ceiling.
        Find("Level21Controll").GetComponent<Level21Controll>().ballPrefab.RemoveAt(0);
        Do("wait 3.6");
        // A precision of 0 rounds to whole units, so the ball may be anywhere within about half a
        // unit of x = ±7.
        Assert.Equal(7f, Math.Abs(GameObject.FindGameObjectWithTag(Tags.BALL).transform.position.x), 0);
        Do("wait 1");
        Assert.Equal(1, Balls("Ball"));

        // A ball leaving the left wall turns back toward it only in Level17 (and Level21).
        foreach (int level in new[] { 1, 17 })
        {
            Restart();
            ToLevel(level, false);
            // The ball is placed against the left wall. Only the horizontal velocity sign is
            // compared between Level1 and Level17.
            Find("BallBig").transform.position = new Vector3(-7.8f, -1.5f, 0f);
            Do("wait 3.6");
            Assert.Equal(level == 17 ? -2f : 2f, Find("BallBig").GetComponent<Rigidbody2D>().velocity.x);
        }

        Restart();
        ToLevel(7);
        // Level7 starts with its top wall collider at y = 0. Within 0.6 seconds, a combo message
        // appears and no balls remain.
        Assert.Equal(0f, Find("WallColliderTop").transform.position.y, 2);
        Do("wait 0.6");
        Assert.NotNull(Find("ComboText"));
        Assert.Equal(0, Balls("Ball"));
    }
}
