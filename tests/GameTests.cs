/*
 * Checks the game's behaviours by building prefabs, placing copies with Instantiate, stepping
 * Engine.Frame at 60 frames a second and asserting positions, object counts, the HP text and log
 * lines. Every placed object lives in the static Engine.scene, and the scripts keep shared static
 * counters, so each test starts from the reset done in the constructor. The helpers build
 * templates (Prefab, Scripted), place them (Put, NewPlayer, NewChaser), advance time (Run) and
 * check results (At, Count, LivesFor).
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    const float Step = 1 / 60f;
    static readonly Vector3[] Ways = { Vector3.up, Vector3.down, Vector3.right, Vector3.left };

    /// <summary>
    /// xUnit makes a new instance for each test, but static state carries over, so it is reset
    /// here. Input and EnemyBullet2.timer are not reset here, and the tests that use them set or
    /// clear them themselves.
    /// </summary>
    public GameTests()
    {
        Engine.scene.Clear();
        Player.HP = 100;
        Rain.check = 0;
        EnemyBullet2.check = false;
    }

    static GameObject Prefab(string tag)
    {
        GameObject prefab = new GameObject { tag = tag };
        prefab.AddComponent<Collider2D>().radius = 0.1f;
        return prefab;
    }

    static T Scripted<T>(string tag) where T : MonoBehaviour, new()
    {
        return Prefab(tag).AddComponent<T>();
    }

    static GameObject Put(GameObject prefab, float x = 0, float y = 0)
    {
        return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    static GameObject NewPlayer()
    {
        Player player = Scripted<Player>("Player");
        player.gameObject.AddComponent<Text>();
        player.speed = 5;
        player.Bullet = Scripted<Bullet>("Player_Bullet").gameObject;
        return Put(player.gameObject);
    }

    static GameObject NewChaser(GameObject target, float x)
    {
        EnemyBullet2 chaser = Scripted<EnemyBullet2>("Enemy");
        chaser.target = target.transform;
        chaser.EnemyBullet = Prefab("Drop");
        return Put(chaser.gameObject, x);
    }

    /// <summary>
    /// Seconds are rounded to whole frames. For example, Run(1) is 60 frames, Run(1.05f) is 63 and
    /// Run(Step + 1) is 61.
    /// </summary>
    static void Run(float seconds)
    {
        for (int i = 0; i < MathF.Round(seconds / Step); i++)
            Engine.Frame(Step);
    }

    static int Count(string tag)
    {
        return Engine.scene.Count(o => o.tag == tag);
    }

    static void At(GameObject o, float x, float y)
    {
        Assert.Equal(x, o.transform.position.x, 0.01);
        Assert.Equal(y, o.transform.position.y, 0.01);
    }

    /// <summary>
    /// The lifetime counts from the current time. The object must still be there 0.1 s before it
    /// ends and gone 0.1 s after.
    /// </summary>
    static void LivesFor(GameObject o, float seconds)
    {
        Run(seconds - 0.1f);
        Assert.Contains(o, Engine.scene);
        Run(0.2f);
        Assert.DoesNotContain(o, Engine.scene);
    }

    [Fact]
    public void PlayerMovesWithTheAxesAtItsSpeed()
    {
        GameObject player = NewPlayer();
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -0.5f;
        Run(1);
        Input.axes.Clear();
        // A speed of 5 for 1 s on axes (1, -0.5) moves the player from the origin to (5, -2.5).
        At(player, 5, -2.5f);
    }

    [Fact]
    public void PlayerFiresABulletThatFliesTheKeysWayForTenSeconds()
    {
        NewPlayer();
        KeyCode[] keys = { KeyCode.Keypad8, KeyCode.Keypad2, KeyCode.Keypad6, KeyCode.Keypad4 };
        for (int k = 0; k < 4; k++)
        {
            Input.keysDown.Add(keys[k]);
            // The key is down only in the first of the 61 frames, and the newest object is the
            // bullet, expected 10 units from the player at the origin in that key's direction.
            Run(Step + 1);
            At(Engine.scene.Last(), Ways[k].x * 10, Ways[k].y * 10);
        }
        // The last bullet has already flown about a second, so it should be gone at about ten
        // seconds in all.
        LivesFor(Engine.scene.Last(), 9);
    }

    [Fact]
    public void EnemiesTakeHealthPointsGiveThemBackUpToAHundredAndZeroDestroysThePlayer()
    {
        GameObject player = NewPlayer();
        Put(Prefab("Enemy"));
        Put(Prefab("Enemy"));
        // Both enemies overlap the player at the origin in the first frame, so 100 drops to 98.
        Engine.Frame(Step);
        Assert.Equal("HP : 98", player.GetComponent<Text>().text);
        for (int i = 0; i < 3; i++)
            Put(Prefab("Point"));
        Engine.Frame(Step);
        // Three points are more than the two HP lost, so the text shows the cap of 100.
        Assert.Equal("HP : 100", player.GetComponent<Text>().text);
        Player.HP = 1;
        Put(Prefab("Enemy"));
        Run(2 * Step);
        Assert.DoesNotContain(player, Engine.scene);
    }

    [Fact]
    public void SpawnerPutsItsPrefabAtItsPositionEveryWaitingTime()
    {
        GM spawner = Scripted<GM>("Spawner");
        spawner.EnemyBullet = Prefab("Enemy");
        spawner.waitingTime = 0.5f;
        Put(spawner.gameObject, 1, 2);
        // 63 frames at a waiting time of 0.5 s give two spawns, both at the spawner's position (1,
        // 2).
        Run(1.05f);
        Assert.Equal(2, Count("Enemy"));
        At(Engine.scene.Last(), 1, 2);
    }

    [Fact]
    public void EnemyBulletFallsForTenSecondsTurningAQuarterOnReflectAndAHalfOnReflect2()
    {
        EnemyBullet prefab = Scripted<EnemyBullet>("Enemy");
        prefab.speed = 2;
        // Falling at 2 per second, a bullet touches a reflector at y -1 once it is below y -0.8,
        // since the two radii of 0.1 add up to 0.2. The bullet at x -5 has no reflector below it.
        GameObject free = Put(prefab.gameObject, -5), turned = Put(prefab.gameObject), back = Put(prefab.gameObject, 5);
        Put(Prefab("Reflect"), 0, -1);
        Put(Prefab("Reflect2"), 5, -1);
        Run(1);
        At(free, -5, -2);
        Vector3 a = turned.transform.position, b = back.transform.position;
        Run(1);
        // After the quarter turn the bullet moves +2 in x per second, and after the half turn the
        // other one moves +2 in y.
        At(turned, a.x + 2, a.y);
        At(back, b.x, b.y + 2);
        // Two seconds have already passed, so the unturned bullet should be gone at about ten
        // seconds.
        LivesFor(free, 8);
    }

    [Fact]
    public void MirrorMovesSidewaysAndTurnsBackPastTwoAndAHalf()
    {
        GameObject mirror = Put(Scripted<Mirror1>("Reflect").gameObject);
        Run(0.25f);
        // 15 frames giving 1.325 means 5.3 units a second. Over 90 frames that is 7.95 units: 2.56
        // out, 5.12 back and 0.27 onward, which ends near -2.3.
        At(mirror, 1.325f, 0);
        Run(1.25f);
        At(mirror, -2.3f, 0);    // turned at 2.56, then at -2.56
    }

    [Fact]
    public void ChaserHeadsForItsTargetDroppingBulletsRaisesTheCheckAndFallsToAHundredPlayerBullets()
    {
        EnemyBullet2.timer = 0;
        // From (3, 0) the target lies along (-27, -36), a unit direction of (-0.6, -0.8). Reaching
        // (2.1, -1.2) after 30 frames means 1.5 units in 0.5 s, which is 3 a second.
        GameObject chaser = NewChaser(Put(Prefab("Target"), -24, -36), 3);
        Run(3 * Step);
        Assert.False(EnemyBullet2.check);
        Run(27 * Step);
        Assert.True(EnemyBullet2.check);
        At(chaser, 2.1f, -1.2f);
        // One Drop per frame over the 30 frames.
        Assert.Equal(30, Count("Drop"));
        // One player bullet is put on the chaser each frame, and the chaser must survive the first
        // 100 frames and be gone after one more.
        for (int i = 0; i < 100; i++)
        {
            Assert.Contains(chaser, Engine.scene);
            Put(Prefab("Player_Bullet"), chaser.transform.position.x, chaser.transform.position.y);
            Engine.Frame(Step);
        }
        Engine.Frame(Step);
        Assert.DoesNotContain(chaser, Engine.scene);
    }

    [Fact]
    public void DropFallsForFiveSecondsAndLeavesABulletOrAPointWhenTheCheckIsUp()
    {
        EnemyBullet4 prefab = Scripted<EnemyBullet4>("Enemy");
        prefab.Bullet = Prefab("Bullet");
        prefab.Point = Prefab("Point");
        GameObject drop = Put(prefab.gameObject);
        Run(1);
        // 1.6 units in the first second, and LivesFor(drop, 4) makes five seconds in all. With the
        // check down, nothing is left behind, so the scene ends empty.
        At(drop, 0, -1.6f);
        LivesFor(drop, 4);
        Assert.Empty(Engine.scene);
        EnemyBullet2.check = true;
        Put(prefab.gameObject);
        Engine.Frame(Step);
        Assert.Equal(1, Count("Bullet") + Count("Point"));
        Assert.False(EnemyBullet2.check);
    }

    [Fact]
    public void SideBulletsMoveLeftOrRightAtRandomForThreeSeconds()
    {
        for (int i = 0; i < 30; i++)
            Put(Scripted<EnemyBullet5>("Enemy").gameObject);
        Run(1);
        // Every bullet ends 2 units to the left or right of the origin after one second, and with
        // 30 of them both sides are expected to appear.
        Assert.All(Engine.scene, o => At(o, Math.Sign(o.transform.position.x) * 2, 0));
        Assert.Contains(Engine.scene, o => o.transform.position.x < 0);
        Assert.Contains(Engine.scene, o => o.transform.position.x > 0);
        LivesFor(Engine.scene[0], 2);
    }

    [Fact]
    public void RainLaysTheRingThenMovesItForFiveSecondsThenLaysItAgain()
    {
        Put(Prefab("Rain")).AddComponent<Rain>().bullet = Scripted<EnemyBullet3>("Enemy").gameObject;
        // The Rain object is tagged "Rain", so Count("Enemy") counts only the bullets it lays.
        Run(0.9f);
        Assert.Equal(0, Count("Enemy"));
        while (Rain.check != 5)
            Engine.Frame(Step);
        // 101 bullets once Rain.check reaches 5, and more appear once the check has stayed at 5
        // for about five seconds.
        Assert.Equal(101, Count("Enemy"));
        Run(4.9f);
        Assert.Equal(5, Rain.check);
        Run(0.2f);
        Assert.True(Count("Enemy") > 101);
    }

    [Fact]
    public void RainBulletsMoveUpDownRightOrLeftByTheBulletcheck()
    {
        // Rain.check is 5 here, and Bulletcheck 0 to 3 picks the way in the order of Ways. 0.5 s
        // at the implied 2 units a second gives one unit.
        Rain.check = 5;
        for (int b = 0; b < 4; b++)
        {
            Rain.Bulletcheck = b;
            GameObject bullet = Put(Scripted<EnemyBullet3>("Enemy").gameObject);
            Run(0.5f);
            At(bullet, Ways[b].x, Ways[b].y);
            Engine.scene.Clear();
        }
    }

    [Fact]
    public void EnemiesLogTheirLineOnTouchingThePlayer()
    {
        System.IO.StringWriter log = new System.IO.StringWriter();
        Console.SetOut(log);
        GameObject player = Put(Prefab("Player"));
        Put(Scripted<EnemyBullet>("Enemy").gameObject);
        Put(Scripted<EnemyBullet3>("Enemy").gameObject);
        NewChaser(player, 0.1f);
        Engine.Frame(Step);
        // The pairs are checked in scene order with the player first, so the lines follow the
        // order in which the three enemies were placed.
        Assert.Equal(new[] { "Dead", "Dead3", "Dead2" }, log.ToString().Split('\n').Where(l => l.StartsWith("Dead")));
    }
}
