/*
 * Plays runs in the game scene through TestGame command lines and single engine frames, checking
 * the session and duck against the upgrade levels and GameBalance values. SetLevels writes the
 * persisted upgrade levels by index, in the order attack, life, speed, food, and tests reset them
 * to zero at the end because the levels persist. StartRun picks a sensor and starts a seeded run;
 * Hunt plays the touch-and-release sensor frame by frame for tests that must hit a moving monster.
 * The duck flies at height 153.6, and touches are sent at y 500.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A run in the game scene: start, sensors, attack and eating, spawning, damage, food and distance.
/// </summary>
public class PlayTests
{
    static GameSession Session { get { return GameSession.Instance; } }
    static DuckBehaviour Duck { get { return DuckBehaviour.Instance; } }

    static void SetLevels(int attack, int life, int speed, int food)
    {
        var profile = new PlayerProfile();
        var levels = new[] { attack, life, speed, food };
        // The four levels are written to the first four upgrades in that order, so index 0 gets
        // attack and 3 gets food.
        for (int i = 0; i < 4; i++)
        {
            new PersistedInt(profile.Upgrades[i].PersistentName, 0).Value = levels[i];
        }
    }

    /// <summary>Enters the game scene with a sensor chosen and the first-time help closed.</summary>
    static void StartRun(int sensor)
    {
        SensorManager.Instance.ActiveIndex = sensor;
        TestGame.StartGame("seed 1");
    }

    static string Rounded(float v)
    {
        // Whole numbers in the invariant culture keep the command text free of local separators,
        // e.g. 383.6 becomes "384".
        return v.ToString("0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Plays the touch and release sensor as a player would: the finger drags the duck under the nearest
    /// monster it picks, and lifts to attack once the duck is below it.
    /// </summary>
    static bool Hunt(Func<MonsterBehaviour, bool> pick, Func<bool> done, float seconds)
    {
        // Runs at most seconds × 60 frames of 1/60 s and stops early once done holds.
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            var duck = Duck;
            // Only picked monsters inside x 90 to 678 and y 300 to 1000 are hunted, nearest to the
            // duck in x first.
            var target = duck == null ? null : TestGame.All<MonsterBehaviour>().Where(m => pick(m) && m.Origin.GlobalPos.y > 300 &&
                m.Origin.GlobalPos.y < 1000 && m.Origin.GlobalPos.x > 90 && m.Origin.GlobalPos.x < 678)
                .OrderBy(m => Mathf.Abs(m.Origin.GlobalPos.x - duck.Origin.Pos.x)).FirstOrDefault();
            if (target != null)
            {
                var x = target.Origin.GlobalPos.x;
                // A touch held within 20 units of the target's x is released to attack; otherwise
                // the finger moves to the target's x, e.g. a duck at 380 under a target at 390
                // gets "untouch".
                TestGame.Run(Input.touchCount > 0 && Mathf.Abs(duck.Origin.Pos.x - x) < 20 ? "untouch" : "touch " + Rounded(x) + " 500");
            }
            Engine.Step(1 / 60f);
        }
        // Lifts the finger so no touch carries into what follows; the result is false if time ran
        // out.
        TestGame.Run("untouch");
        return done();
    }

    [Fact]
    public void RunStartsWithProfileUpgradesCauldronAndJump()
    {
        // Attack and life at level 1 give an attack of 2 and three lives.
        SetLevels(1, 1, 0, 0);
        var before = Session;
        // Clears touch and tilt first so no input left over from before moves the duck.
        TestGame.Run("untouch", "tilt 0", "load GameScene", "wait 0.5");
        Assert.NotSame(before, Session);
        Assert.Equal(3, Session.TotalLifes);
        Assert.Equal(3, Session.LifesLeft);
        Assert.Equal(2, Session.DuckAttack);
        // The run opens at flying height with speed 0, before the jump out of the cauldron.
        Assert.Equal(153.6f, Duck.Origin.PosY, 1);
        Assert.Equal(0, Session.DuckSpeed);
        Assert.Single(TestGame.All<CouldronBehaviour>());

        TestGame.Run("wait 1");
        Assert.True(Duck.Origin.PosY > 250);
        Assert.True(Session.DuckSpeed > 400);
        TestGame.Run("wait 2");
        // Closes the first-time help with up to three Next clicks, only while a popup is open.
        for (int i = 0; i < 3 && PopupManager.Instance.IsActive; i++)
        {
            TestGame.Run("click OnClickNext");
        }
        Assert.Equal(153.6f, Duck.Origin.PosY, 1);
        var distance = Session.Distance;
        TestGame.Run("wait 1");
        // At full speed the distance grows by more than 400 in one second.
        Assert.True(Session.Distance > distance + 400);
        SetLevels(0, 0, 0, 0);
    }

    [Theory]
    [InlineData(0, "tilt -0.4", "touch 384 500", "untouch")]
    [InlineData(1, "touch 100 500", "touch 384 500", "untouch")]
    [InlineData(2, "touch 100 500", "touch2 384 500", "untouch")]
    [InlineData(3, "touch 100 500", "untouch", "touch 100 500")]
    [InlineData(4, "touch 384 500|wait 0.05|touch 250 500", "touch2 384 500", "untouch")]
    [InlineData(5, "touch 100 500", "touch2 100 500", "untouch")]
    public void EachSensorSteersInsideTheStageAndAttacksOnThePressOnly(int sensor, string steer, string attack, string release)
    {
        StartRun(sensor);
        // Steps of a steer are split on "|", so row 4 touches, waits 0.05 s and touches again.
        TestGame.Run(steer.Split('|'));
        TestGame.Run("wait 1");
        // Each steer ends with the duck at x 100, inside the stage.
        Assert.Equal(100f, Duck.Origin.PosX, 0);
        Assert.Equal(153.6f, Duck.Origin.PosY, 1);

        // The press makes the duck dive upward, above 400 within 0.3 s.
        TestGame.Run(attack, "wait 0.3");
        Assert.True(Duck.Origin.PosY > 400);
        // Held past the whole attack: the duck is back at flying height and does not attack again.
        TestGame.Run("wait 1.2");
        Assert.Equal(153.6f, Duck.Origin.PosY, 1);
        // Clears every input and returns to sensor 0 for later tests.
        TestGame.Run(release, "untouch", "tilt 0");
        SensorManager.Instance.ActiveIndex = 0;
    }

    [Fact]
    public void AttackLowersLifeByDuckAttackKillsDropAndFuelFeeds()
    {
        // Attack level 1 gives an attack of 2, so one hit takes 2 from the boss's life.
        SetLevels(1, 0, 0, 0);
        StartRun(3);
        TestGame.Press("Q");
        // Waits up to 6 s for a boss.
        Assert.True(TestGame.Until(() => TestGame.All<MonsterBehaviour>().Any(m => m.IsBoss), 6));
        TestGame.Press("G");
        var boss = TestGame.All<MonsterBehaviour>().First(m => m.IsBoss);
        // The first hunt stops at the first hit; the second runs until the boss is destroyed.
        Assert.True(Hunt(m => m.IsBoss, () => boss.LifespanLeft < boss.TotalLife, 15));
        Assert.Equal(boss.TotalLife - 2, boss.LifespanLeft);

        Assert.True(Hunt(m => m.IsBoss, () => boss == null, 20));
        TestGame.Run("wait 0.05");
        Assert.Equal(1, Session.TotalKills);
        Assert.True(TestGame.All<MonsterFallingPartBehaviour>().Length >= 2);
        Assert.NotEmpty(TestGame.All<BloodAlphaTestBehaviour>());
        // A boss kill drops at least two falling parts, blood and 4 to 6 souls.
        Assert.InRange(TestGame.All<SoulBehaviour>().Length, 4, 6);

        // A killed FlySlave drops its fuel; the duck eats it and gains a food portion.
        TestGame.Press("Alpha1");
        TestGame.Run("wait 4");
        TestGame.Press("G");
        // A fuel with no parent is one that has come loose from its FlySlave.
        Assert.True(Hunt(m => m is FlySlaveBehaviour, () => TestGame.All<FuelBehaviour>().Any(f => f.transform.parent == null), 40));
        var fuel = TestGame.All<FuelBehaviour>().First(f => f.transform.parent == null);
        TestGame.Press("F");
        var food = Session.GetFoodPercent();
        // Up to 180 steps of about one frame each, steering under the falling fuel until it is
        // eaten.
        for (int i = 0; i < 180 && fuel; i++)
        {
            TestGame.Run("touch " + Rounded(fuel.Origin.GlobalPos.x) + " 500", "wait 0.0167");
        }
        Assert.True(fuel == null);
        // One portion adds between 0.1 and 0.2 of food.
        Assert.InRange(Session.GetFoodPercent() - food, 0.1f, 0.2f);
        TestGame.Run("untouch");
        SetLevels(0, 0, 0, 0);
    }

    [Fact]
    public void CircleSpawnsItsMonstersThenBossWithItsThemeThenNextCircleAndLaterCirclesHaveTheirViews()
    {
        SetLevels(0, 0, 10, 10);
        SoundManager.Instance.MusicEnabled = true;
        StartRun(3);
        TestGame.Press("G");
        TestGame.Press("X");
        TestGame.Run("wait 8");
        var circle1 = new[] { "Fly", "FlySlave", "SimpleFrog01", "Fugu01", "Shooter01" };
        // Clone suffixes are removed so the names match the prefab names.
        var names = TestGame.All<MonsterBehaviour>().Select(m => m.name.Replace("(Clone)", "")).Distinct().ToArray();
        Assert.NotEmpty(names);
        Assert.All(names, n => Assert.Contains(n, circle1));
        Assert.DoesNotContain(TestGame.All<MonsterBehaviour>(), m => m.IsBoss);

        Assert.True(TestGame.Until(() => TestGame.All<MonsterBehaviour>().Any(m => m.IsBoss), 30));
        // The boss comes only once the run has covered the first circle's distance.
        Assert.True(Session.Distance >= GameBalance.ComputeCircleDistance(0));
        TestGame.Run("wait 3.5");
        // The hard theme fades in while the boss lives, and out once it is dead.
        var screen = GameHost.Show();
        Assert.Contains("playing: game1 (loop) volume 0.80", screen);
        Assert.Contains("playing: game0 (loop) volume 0.00", screen);
        Assert.True(Hunt(m => m.IsBoss, () => !TestGame.All<MonsterBehaviour>().Any(m => m.IsBoss), 20));
        // The circle index changes between 1.9 and 2.1 s after the boss dies.
        TestGame.Run("wait 1.9");
        Assert.Equal(0, Session.MonsterSpawner.Index);
        TestGame.Run("wait 0.2");
        Assert.Equal(1, Session.MonsterSpawner.Index);
        Assert.Contains("Title = " + GameBalance.LevelNames[1], GameHost.Show());
        TestGame.Run("wait 5");
        screen = GameHost.Show();
        Assert.Contains("playing: game1 (loop) volume 0.00", screen);
        Assert.Contains("playing: game0 (loop) volume 0.40", screen);
        // The circle-enter scroller is skipped; the main background takes the second circle's
        // colour.
        var color = TestGame.All<BackgroundTileScroller>().First(s => !(s is CircleEnterScroller)).Color;
        Assert.Equal(GameBalance.BackColors[1].g, color.g, 3);
        Assert.Equal(GameBalance.BackColors[1].b, color.b, 3);

        foreach (var circle in new[] { 7, 8, 9 })
        {
            TestGame.Press("Alpha" + circle);
            TestGame.Run("wait 12");
            Assert.Equal(circle - 1, Session.MonsterSpawner.Index);
            // A circle's own monsters carry "0" and its number in their names, e.g. "07" for
            // circle 7.
            var own = TestGame.All<MonsterBehaviour>().Select(m => m.name).Where(n => n.Contains("0" + circle)).ToArray();
            Assert.NotEmpty(own);
        }
        SetLevels(0, 0, 0, 0);
    }

    [Fact]
    public void BulletsTakeLivesAndTheIndicatorFollowsEvenWithASoulCaughtOnTheSpot()
    {
        SetLevels(0, 0, 0, 0);
        StartRun(0);
        // Fires a shot 250 units above the duck and returns the lives lost within 0.7 s.
        Func<int> shot = () =>
        {
            var lives = Session.LifesLeft;
            DownShotBehaviour.Create(Duck.Origin.Pos + new Vector2(0, 250), 180f, 500);
            TestGame.Run("wait 0.7");
            return lives - Session.LifesLeft;
        };
        // Counts the fully opaque sprites of the first life indicator.
        Func<int> shown = () => TestGame.All<LifeIndicatorBehaviour>()[0].GetComponentsInChildren<tk2dSprite>().Count(s => s.color.a == 1);

        // Level 0 life gives two lives shown.
        Assert.Equal(2, shown());
        // A soul caught on the spot does not stay there to shield the duck.
        UGameObject.Instantiate("Items/Soul", Duck.Origin.Pos, 0f);
        TestGame.Run("wait 0.1");
        Assert.Equal(1, Session.RageState.Souls);
        Assert.Equal(1, shot());
        Assert.Equal(1, shown());
    }

    [Fact]
    public void FoodDrainsSpeedFollowsFoodAndUpgradeDistanceGrowsAndFly10Logged()
    {
        SetLevels(0, 0, 5, 0);
        StartRun(0);
        // A portion caught near full food fills it to the top and no further.
        var slave = UGameObject.Instantiate(FlySlaveBehaviour.PrefabName).GetComponent<MonsterBehaviour>();
        slave.Origin.Pos = Duck.Origin.Pos + new Vector2(0, 150);
        var fuel = slave.GetComponentInChildren<FuelBehaviour>();
        Assert.True(Session.GetFoodPercent() > 0.8f);
        slave.Damage(100, slave.Origin.Pos, 0);
        Assert.True(TestGame.Until(() => fuel == null, 2));
        Assert.InRange(Session.GetFoodPercent(), 0.98f, 1f);
        var profile = Session.Profile;
        var food = Session.GetFoodPercent();
        var distance = Session.Distance;
        var time = Time.time;
        TestGame.Run("wait 2");
        // Measured with Time.time, since the elapsed game time can differ slightly from the wait
        // asked for.
        time = Time.time - time;
        // Food falls by the upgrade's food speed × seconds / 100, e.g. 2 over 2 s takes 0.04.
        Assert.Equal(food - profile.UpgradeFoodSpeed.ComputeValue() * time / 100, Session.GetFoodPercent(), 3);
        // Speed goes from the lowest speed at no food to the upgraded speed at full food, e.g. 200
        // and 600 at half food give 400.
        var expected = Mathf.Lerp(GameBalance.LowestDuckSpeed, profile.UpgradeSpeed.ComputeValue(), Session.GetFoodPercent());
        Assert.InRange(Session.DuckSpeed, expected * 0.97f, expected * 1.03f);
        // Distance grows by about speed × time, allowing 3% below and 5% above.
        Assert.InRange(Session.Distance - distance, expected * time * 0.97f, expected * time * 1.05f);
        // The fly_4 count tracks the distance in meters divided by 10.
        Assert.Equal(GameBalance.UnitsToMeters(Session.Distance) / 10, PlayerPrefs.GetInt("Achievement.fly_4.Count"));

        // At low food the flames flicker: hidden for 0.05 to 0.1 s, shown for 0.05 to 0.3 s.
        TestGame.Press("D");
        var fire = Duck.GetComponentsInChildren<MultiParticlesBehaviour>().First(m => m.gameObject.name.StartsWith("FlyParticles"))
            .GetComponentInChildren<ParticleSystem>();
        var hidden = new System.Collections.Generic.List<int>();
        // Four seconds of frames; frames counts frames since the last flip, and each hidden
        // spell's length is recorded as the flames come back.
        for (int i = 0, frames = 0; i < 240; i++, frames++)
        {
            bool shown = fire.enableEmission;
            Engine.Step(1 / 60f);
            if (shown != fire.enableEmission)
            {
                if (!shown)
                {
                    hidden.Add(frames);
                }
                frames = 0;
            }
        }
        // At 60 frames per second, 3 to 7 frames is 0.05 to about 0.12 s.
        Assert.InRange(hidden.Count, 8, 40);
        Assert.InRange(hidden.Max(), 3, 7);
        SetLevels(0, 0, 0, 0);
    }
}
