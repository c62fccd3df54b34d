/*
 * Fires arrows at spawned monsters with different skills active and checks the damage, effects and
 * counters that follow. Target spawns a monster, sets its HP to 100 and runs one frame before
 * returning it. Each shot is a ground tap at the monster's x followed by enough frames for the
 * arrow to land. Results are read from HealthScript fields, the static WeaponScript.shotPrefab and
 * the PlayerData counters.
 */
using UnityEngine;
using Xunit;

public class ShotSkillTests : World
{
    static HealthScript Target(float x)
    {
        HealthScript monster = Spawn("SmallMonster", x);
        monster.HP = 100;
        // One frame runs before the monster is returned, so fields such as speed are read after
        // its first frame.
        Host.Step();
        return monster;
    }

    [Fact]
    public void ElementShotsAreToggledAndTakeEffectOnTheMonstersTheyHit()
    {
        StartBattle(SkillType.FireArrow, SkillType.IceArrow, SkillType.PoisonArrow);
        PlayerActiveSkills skills = Object.FindObjectOfType<PlayerActiveSkills>();
        // Each Activate call toggles the skill: the shot prefab and the flame particles switch on,
        // and a second call switches back to NormalArrow.
        skills.ActivateFireArrow();
        Assert.Equal("FireArrow", WeaponScript.shotPrefab.name);
        Assert.True(Find<ParticleSystem>("FlameSystem").renderer.enabled);
        skills.ActivateFireArrow();
        Assert.Equal("NormalArrow", WeaponScript.shotPrefab.name);
        Assert.False(Find<ParticleSystem>("FlameSystem").renderer.enabled);

        // Fire: 5 on the hit, then 0.1 every tenth of a second for 2 s, on each monster that burns.
        skills.ActivateFireArrow();
        HealthScript burnt = Target(0);
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.5f);
        // After 0.5 s: 5 off for the hit, and the range allows up to two ticks of 0.1.
        Assert.InRange(burnt.HP, 94.8f, 95f);
        HealthScript second = Target(-300);
        Program.TapAt(-300, Scenes.Ground);
        // Three seconds in 1/20 s steps: each monster burns for 2 s at 0.1 per tenth, 20 ticks or
        // 2 HP, so both end near 100 - 5 - 2 = 93.
        Host.Run(3, 1f / 20);
        Assert.InRange(burnt.HP, 92.8f, 93.1f);
        Assert.InRange(second.HP, 92.8f, 93.1f);
        Object.Destroy(second.gameObject);

        // Ice: 20% slower for a second. Each target goes, so the next shot reaches the next one.
        Object.Destroy(burnt.gameObject);
        skills.ActivateIceArrow();
        HealthScript frozen = Target(0);
        float speed = frozen.speed.x;
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.6f);
        // After the ice hit the speed is 0.8 of the value read before it.
        Assert.Equal(speed * 0.8f, frozen.speed.x, 3);
        // A normal arrow leaves the slow as it is.
        skills.ActivateIceArrow();
        Program.TapAt(frozen.transform.position.x, Scenes.Ground);
        Host.Run(0.6f);
        // The normal arrow hits, bringing HP under 90, and the slow stays at 0.8; a second later
        // the speed is full again.
        Assert.True(frozen.HP < 90);
        Assert.Equal(speed * 0.8f, frozen.speed.x, 3);
        Host.Run(1);
        Assert.Equal(speed, frozen.speed.x);

        // Poison: its attack falls to 10% for a second, and 0.1 every tenth of a second.
        Object.Destroy(frozen.gameObject);
        skills.ActivatePoisonArrow();
        HealthScript poisoned = Target(0);
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.6f);
        // An attack of 2 falls to 0.2 while poisoned and is 2 again a second later.
        Assert.Equal(0.2f, poisoned.attackDMG, 3);
        Assert.True(poisoned.HP < 95);
        Host.Run(1);
        Assert.Equal(2, poisoned.attackDMG);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheExplodingSpearHurtsEveryMonsterInItsBlast()
    {
        StartBattle(1, GameDifficulty.Normal, () => PlayerPrefs.SetInt("Unit", (int)UnitType.Spearman), SkillType.ExplodingSpear);
        Object.FindObjectOfType<PlayerActiveSkills>().ActivateExplodingSpear();
        // Monsters at 0, 70 and 400: 70 lies inside the 120 blast radius and 400 outside it; 0.3 ×
        // 8 = 2.4.
        HealthScript hit = Target(0);
        HealthScript near = Target(70);
        HealthScript far = Target(400);
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.6f);
        // The spearman's spear deals 5 + 3; the blast, radius 120, 0.3 of that.
        Assert.Equal(100 - 8 - 2.4f, hit.HP, 3);
        Assert.Equal(100 - 2.4f, near.HP, 3);
        Assert.Equal(100, far.HP);
        Host.Run(1.5f);
        // The spear object is gone within 1.5 s after the blast.
        Assert.Null(GameObject.Find("ExplodingSpear(Clone)"));
    }

    [Fact]
    public void TripleArrowsHitThreeTimesAndTheGoldScavengerAddsGold()
    {
        StartBattle(SkillType.TripleArrows, SkillType.GoldScavenger);
        HealthScript monster = Target(0);
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.6f);
        // One tap counts as one shot but three hits, and each arrow takes 6 (5 plus 1 for the
        // normal arrow's level).
        Assert.Equal(new[] { 1, 3 }, new[] { PlayerData.Shots, PlayerData.hittedEnemys });
        Assert.Equal(100 - 3 * 6, monster.HP);

        monster.HP = 1;
        Program.TapAt(monster.transform.position.x, Scenes.Ground);
        Host.Run(0.6f);
        // With HP at 1 the next hit kills; the expected 5 + 1 coins include 1 from GoldScavenger.
        Assert.Equal(5 + 1, TowerScript.coins);
    }

    [Fact]
    public void DoubleArrowsHitTwiceAndLighterArrowsFlyFaster()
    {
        StartBattle(SkillType.DoubleArrows, SkillType.LighterArrows);
        HealthScript monster = Target(0);
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.1f);
        // Lighter arrows at level 1 fly at 1.15 times the shot's 1500 a second.
        Transform arrow = GameObject.Find("NormalArrow(Clone)").transform;
        float x = arrow.position.x;
        Host.Run(0.1f);
        // Over 0.1 s the arrow should move 1500 × 1.15 × 0.1 = 172.5 units; the range 170 to 173
        // allows for frame timing.
        Assert.InRange(arrow.position.x - x, 170, 173);
        Host.Run(0.5f);
        // Double arrows: one shot, two hits, 2 × 6 damage.
        Assert.Equal(new[] { 1, 2 }, new[] { PlayerData.Shots, PlayerData.hittedEnemys });
        Assert.Equal(100 - 2 * 6, monster.HP);
    }

    [Fact]
    public void TheRepairCrewMendsTheTowerAndSpikesHoldMonstersBack()
    {
        StartBattle(SkillType.RepairCrew, SkillType.Spikes);
        TowerScript.TowerHP = 20;
        Host.Run(9.1f);
        // After 9.1 s the repair crew has added 1 HP once, from 20 to 21, and a Heal effect is
        // present.
        Assert.Equal(21, TowerScript.TowerHP);
        Assert.NotNull(GameObject.Find("Heal(Clone)"));

        // Spikes level 1: 1 damage to the monster and 2 off their 10 HP at each attack.
        HealthScript monster = Target(-450);
        Host.Run(3);
        float stoppedAt = monster.transform.position.x;
        Host.Run(4.1f);
        // The monster reaches the spikes within 3 s and then stays put while it attacks them until
        // they are destroyed.
        Assert.Equal(stoppedAt, monster.transform.position.x);
        Assert.True(SpikesSkill.spikesAreDestroyed);
        Assert.Null(GameObject.Find("Spikes"));
        Host.Run(1.5f);
        Assert.Equal(100 - 6, monster.HP);
        // Once the spikes are gone the monster moves on toward smaller x.
        Assert.True(monster.transform.position.x < stoppedAt);
    }

    [Fact]
    public void WithoutTheSkillThereAreNoSpikes()
    {
        StartBattle();
        // Spikes appear in battle only when the skill is owned.
        Assert.Null(GameObject.Find("Spikes"));
    }
}
