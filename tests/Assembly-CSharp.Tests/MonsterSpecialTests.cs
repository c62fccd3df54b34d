/*
 * Tests monster and boss behaviours in battle: the boss's cycle near the tower, a small bug killed
 * by the first touch, a monster that bobs up before walking, and the boss deaths of levels 22 and
 * 24. Both boss-death tests share KillTheBoss, which arms the ice arrow, leaves the boss with 1 HP
 * and taps it. Each level's registered scene adds the named spawn and stop points its ending uses.
 * Level 24 also loads Raanan and Conrad from Resources, which Duelist builds when no prefab is
 * found. Each ending is waited out until the Koniec object appears.
 */
using UnityEngine;
using Xunit;

public class MonsterSpecialTests : World
{
    /// <summary>
    /// The boss's level, the boss at x with 1 HP left, and the ice arrow that kills it.
    /// </summary>
    static HealthScript KillTheBoss(int level, float x)
    {
        // The ice arrow is activated before the tap, so the blow that kills the boss is that
        // arrow. The level-24 test later sees its slow wear off.
        StartBattle(level, GameDifficulty.Normal, null, SkillType.IceArrow);
        Object.FindObjectOfType<PlayerActiveSkills>().ActivateIceArrow();
        HealthScript boss = Spawn("Boss", x);
        Host.Step();
        // HP is cut to 1 only after a step, so the boss is in play and the single arrow hit is
        // enough to kill it.
        boss.HP = 1;
        Program.TapAt(x, Scenes.Ground);
        return boss;
    }

    [Fact]
    public void TheBossRetreatsSmashesFreezesBlocksAndSummonsAtTheTower()
    {
        // The smash is level 24's; it kills the other monsters while it lasts.
        Host.RegisterScene("Level24", Scenes.Battlefield);
        StartBattle(24, GameDifficulty.Normal, null);
        HealthScript boss = Spawn("Boss", -500);
        HealthScript monster = Spawn("SmallMonster", 0);
        // Steps one frame at a time, at most 600, until the boss reaches the tower, so every
        // timing below counts from its arrival.
        for (int i = 0; i < 600 && !boss.isNearTower; i++)
        {
            Host.Step();
        }
        // This count is taken at arrival: the smash kills the small monster (minus 1) and the
        // summon adds two.
        int enemies = PlayerData.EnemysNumber;
        float atTower = boss.transform.position.x;
        // Timeline from arrival: by 2.5 s the boss is going back, over 30 units right. By 6.8 s
        // the smash has killed the other monster, and by 8.8 s the weapon is frozen. At 9.8 s the
        // block modifier is 0.5, by 12.8 s it is back to 1, and by 15.3 s the boss has stopped
        // going back.
        Host.Run(2.5f);
        Assert.True(boss.goingBack);
        Assert.True(boss.transform.position.x > atTower + 30);
        Host.Run(4.3f);
        Assert.Equal(0, monster.HP);
        Host.Run(2);
        Assert.True(WeaponScript.imFreeze);
        Host.Run(1);
        Assert.Equal(0.5f, boss.bossBlockModyficator);
        Host.Run(3);
        Assert.Equal(1, boss.bossBlockModyficator);
        Host.Run(2.5f);
        // The two it summons after the smash stay.
        Assert.Equal(enemies - 1 + 2, PlayerData.EnemysNumber);
        Assert.False(boss.goingBack);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheSmallBugDiesAtTheFirstTouchAndCountsOnce()
    {
        StartBattle();
        GameObject bug = Host.MakePrefab("SmallBug");
        bug.AddComponent<Animator>();
        Scenes.Collider<BoxCollider2D>(bug, new Vector2(60, 60), true);
        bug.AddComponent<SmallBugScript>();
        Object.Instantiate(bug, new Vector3(0, Scenes.Ground, 0), bug.transform.rotation);
        int enemies = PlayerData.EnemysNumber;
        // The same spot is tapped twice, yet the kill count stays 1 and the enemy count falls by
        // only one. The bug's animator is left in its dead state.
        Program.TapAt(0, Scenes.Ground);
        Host.Run(1);
        Program.TapAt(0, Scenes.Ground);
        Host.Run(1);
        Assert.Equal(1, PlayerData.EnemysKilled);
        Assert.Equal(enemies - 1, PlayerData.EnemysNumber);
        Assert.True(GameObject.Find("SmallBug(Clone)").GetComponent<Animator>().GetBool("isDead"));
    }

    [Fact]
    public void AnAppearingMonsterBobsUpAndDownThenWalks()
    {
        StartBattle();
        GameObject prefab = Resources.Load("Monsters/Ant", typeof(GameObject)) as GameObject;
        HealthScript neo = ((GameObject)Object.Instantiate(prefab, new Vector3(300, Scenes.Ground, 0), prefab.transform.rotation)).GetComponent<HealthScript>();
        // Set after instantiation, isNeo makes the ant appear: half a second in it is over 20
        // units above the ground. By 2 s it is back within 2 of the ground and has walked left
        // past x 200.
        neo.isNeo = true;
        Host.Run(0.5f);
        Assert.True(neo.transform.position.y > Scenes.Ground + 20);
        Host.Run(1.5f);
        Assert.InRange(neo.transform.position.y, Scenes.Ground - 2, Scenes.Ground + 2);
        Assert.True(neo.transform.position.x < 200);
    }

    [Fact]
    public void TheLevel22BossTauntsWalksAwayAndTheLevelIsWon()
    {
        Host.RegisterScene("Level22", () =>
        {
            Scenes.Battlefield();
            Scenes.Obj("RhadamanthysCollider", null, 0, Scenes.Ground);
        });
        // The boss dies at x 300, right of the scene's RhadamanthysCollider at x 0.
        HealthScript boss = KillTheBoss(22, 300);
        // Killed, the boss walks on to its stop point, taunts there, then turns away.
        Host.Run(1);
        // One second after the kill the boss still walks at speed 60 and the level is not yet won.
        // By 5 s it has stopped and shows the Text1 sprite.
        Assert.Equal(60, boss.speed.x);
        Assert.False(HealthScript.bossIsDead);
        Assert.Null(GameObject.Find("Koniec"));
        Host.Run(4);
        Assert.Equal(0, boss.speed.x);
        Assert.Equal("Text1", boss.transform.FindChild("Text1").GetComponent<SpriteRenderer>().sprite.name);
        // Waits up to 30 s for Koniec. By then the boss object has been destroyed, which Unity's
        // overloaded equality reports as null.
        for (int i = 0; i < 30 && GameObject.Find("Koniec") == null; i++)
        {
            Host.Run(1);
        }
        Assert.True(boss == null);
        Assert.True(HealthScript.bossIsDead);
        Assert.Equal("You Won !!!", TextOf("Koniec"));
    }

    /// <summary>
    /// Raanan and Conrad as the level-24 ending spawns them: they walk in from the sides.
    /// </summary>
    static void Duelist(string name, string cloud, bool raanan)
    {
        // Keeps a real prefab when Resources has one. Otherwise it builds one with 1000 HP, a
        // child named by cloud with its own renderer, and a direction facing inward: Raanan,
        // spawned on the right, moves at -1 and Conrad at +1.
        if (Resources.Load("Monsters/" + name, typeof(GameObject)) != null)
        {
            return;
        }
        GameObject duelist = Host.MakePrefab(name);
        duelist.AddComponent<SpriteRenderer>();
        duelist.AddComponent<Animator>();
        Scenes.Obj(cloud, duelist.transform).AddComponent<SpriteRenderer>();
        HealthScript health = duelist.AddComponent<HealthScript>();
        health.HP = 1000;
        health.imRaanan = raanan;
        health.imConrad = !raanan;
        health.direction = new Vector2(raanan ? -1 : 1, 0);
        Host.AddResource("Monsters/" + name, duelist);
    }

    [Fact]
    public void TheLevel24BossFallsToRaananAndTheRainOfArrowsEndsTheLevel()
    {
        Host.RegisterScene("Level24", () =>
        {
            Scenes.Battlefield();
            Scenes.Obj("RhadamanthysCollider", null, 0, Scenes.Ground);
            // Raanan spawns at x 700 and Conrad at -700; the ranges checked later put them at
            // their colliders, x 300 and -400.
            Scenes.Obj("RaananSpawner", null, 700, Scenes.Ground);
            Scenes.Obj("RaananCollider", null, 300, Scenes.Ground);
            Scenes.Obj("ConradSpawner", null, -700, 0);
            Scenes.Obj("ConradCollider", null, -400, 0);
            Duelist("Raanan", "Text5", true);
            Duelist("Conrad", "Text12", false);
        });
        HealthScript boss = KillTheBoss(24, 100);
        // Seven seconds after the kill at x 100, the boss is near death and stands within 2 of x
        // 0.
        Host.Run(7);
        Assert.True(boss.animator.GetBool("isNearDeath"));
        // The end of the ice's slow moves it no more.
        Assert.InRange(boss.transform.position.x, -2, 0);
        HealthScript raanan = GameObject.Find("Raanan(Clone)").GetComponent<HealthScript>();
        HealthScript conrad = GameObject.Find("Conrad(Clone)").GetComponent<HealthScript>();
        // Ten seconds later both duelists have reached their colliders, and the boss is in its
        // fake death.
        Host.Run(10);
        Assert.InRange(raanan.transform.position.x, 290, 300);
        Assert.InRange(conrad.transform.position.x, -400, -390);
        Assert.True(boss.animator.GetBool("isDeadFake"));

        // By the time Koniec appears, the boss sprite is hidden, a RainOfArrows clone exists,
        // Raanan has walked back past 300, and two achievements are saved as 1.
        for (int i = 0; i < 30 && GameObject.Find("Koniec") == null; i++)
        {
            Host.Run(1);
        }
        Assert.False(boss.GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(GameObject.Find("RainOfArrows(Clone)"));
        Assert.True(raanan.transform.position.x > 300);
        Assert.True(HealthScript.bossIsDead);
        Assert.Equal("You Won !!!", TextOf("Koniec"));
        Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("Achievement" + (int)AchievementName.NoMoreMonsters, 0), PlayerPrefs.GetInt("Achievement" + (int)AchievementName.WoodForTheWin, 0) });
        Assert.Empty(Host.Errors);
    }
}
