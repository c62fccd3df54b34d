/*
 * Tests three skills of PlayerAbilities in a started battle: Flame Floor, Ice Wall and Rain of
 * Arrows. Each test starts a battle with one SkillType and calls the ability method directly.
 * Where the skill needs a place, Program.TapAt gives it. Host.Step and Host.Run then move time on,
 * and the asserts read monster HP, spawned clones and static flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AbilityTests : World
{
    [Fact]
    public void FlameFloorFollowsThePointerThenBurnsWhatWalksOnIt()
    {
        StartBattle(SkillType.FlameFloor);
        PlayerAbilities abilities = Object.FindObjectOfType<PlayerAbilities>();
        abilities.FlameFloor();
        // The first tap places the floor at the tapped x on the ground line. The flag is cleared
        // after that, so the later tap far left does not move it.
        Program.TapAt(0, Scenes.Ground);
        Host.Step();
        Program.TapAt(-700, 300);
        GameObject floor = GameObject.Find("FlameFloor(Clone)");
        Assert.False(PlayerAbilities.flameFloorActivation);
        Assert.Equal(new Vector3(0, Scenes.Ground, 0), floor.transform.position);

        HealthScript monster = Spawn("SmallMonster", 300);
        monster.HP = 100;
        // A monster spawned at x=300 walks onto the floor: 100 HP after 1 s, 95 after 3 s, 90
        // after 4 s, so each burn tick takes 5.
        Host.Run(1);
        Assert.Equal(100, monster.HP);
        Host.Run(2);
        Assert.Equal(95, monster.HP);
        Host.Run(1);
        Assert.Equal(90, monster.HP);

        Host.Run(7);
        Assert.Null(GameObject.Find("FlameFloor(Clone)"));
        Assert.True(PlayerAbilities.fireFloorIsEnded);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void IceWallStopsMonstersUntilItsHPIsSpent()
    {
        StartBattle(SkillType.IceWall);
        PlayerAbilities abilities = Object.FindObjectOfType<PlayerAbilities>();
        // The wall starts at 4 HP. By 3 s it is at 2 while the monster stands still. After 3 s
        // more the wall is gone and the monster has walked over 20 px further left.
        abilities.iceWallStartHP = 4;
        abilities.IceWall();
        Program.TapAt(-300, Scenes.Ground);
        Host.Step();
        HealthScript monster = Spawn("SmallMonster", -100);
        monster.HP = 100;
        Host.Run(2.5f);
        float stoppedAt = monster.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(stoppedAt, monster.transform.position.x);
        Assert.Equal(2, PlayerAbilities.IceWallHP);

        Host.Run(3);
        Assert.True(PlayerAbilities.iceWallAreDestroyed);
        Assert.Null(GameObject.Find("IceWall(Clone)"));
        Assert.True(monster.transform.position.x < stoppedAt - 20);
    }

    [Fact]
    public void RainOfArrowsHitsTheMonstersBelowAndIsUsedUp()
    {
        StartBattle(SkillType.RainOfArrows);
        HealthScript monster = Spawn("SmallMonster", 0);
        monster.HP = 100;
        Host.Step();
        PlayerAbilities abilities = Object.FindObjectOfType<PlayerAbilities>();
        Assert.True(Find<Button>("RainOfArrows").interactable);

        abilities.RainOfArrows();
        Host.Run(0.5f);
        // Arrows take 51 HP within half a second. The spent skill leaves myActualSkills, greys out
        // its button, leaves SkillsLevel21 at 0 and deletes Skill1.
        Assert.Equal(100 - 51, monster.HP);
        Assert.DoesNotContain(SkillType.RainOfArrows, PlayerData.myActualSkills);
        Assert.False(Find<Button>("RainOfArrows").interactable);
        Assert.Equal(0, PlayerPrefs.GetInt("SkillsLevel21", -1));
        Assert.False(PlayerPrefs.HasKey("Skill1"));

        // With the skill spent, a second call must not set roaIsActive again, and FlameFloor here
        // arms nothing and spawns no floor.
        EndFightSystem.roaIsActive = false;
        abilities.RainOfArrows();
        abilities.FlameFloor();
        Host.Step();
        Assert.False(EndFightSystem.roaIsActive);
        Assert.False(PlayerAbilities.flameFloorActivation);
        Assert.Null(GameObject.Find("FlameFloor(Clone)"));
    }
}
