/*
 * Starts level 1 with a chosen tower saved in PlayerPrefs and checks its timed effect on monsters.
 * The effect first lands between 4.9 and 5.1 s into the battle. CrystalTower picks its element at
 * random and exposes it through TowerScript.towerAnimationNumber.
 */
using UnityEngine;
using Xunit;

public class TowerEffectTests : World
{
    static void StartWithTower(TowerType tower)
    {
        StartBattle(1, GameDifficulty.Normal, () => PlayerPrefs.SetInt("Tower", (int)tower));
    }

    [Fact]
    public void TheBlackTowerPoisonsTheMonstersInRange()
    {
        StartWithTower(TowerType.BlackTower);
        HealthScript near = Spawn("SmallMonster", -300);
        HealthScript far = Spawn("SmallMonster", 600);
        near.HP = far.HP = 100;
        // Nothing happens through 4.9 s; by 5.1 s the near monster is poisoned and the far one at
        // x = 600 is not.
        Host.Run(4.9f);
        Assert.Equal(100, near.HP);
        Host.Run(0.2f);
        Assert.True(near.towetPoisonEffectDMG);
        Assert.False(far.towetPoisonEffectDMG);
        Assert.NotNull(GameObject.Find("TowerPoisonEffect"));
        // The tower's poison takes 0.3 every tenth of a second.
        Host.Run(1);
        // One second at 0.3 per tenth takes about 3, or 97 HP; the range allows for tick timing.
        Assert.InRange(near.HP, 96.4f, 97.3f);
        Assert.Equal(100, far.HP);
        Host.Run(2);
        // The effect object is gone two seconds later.
        Assert.Null(GameObject.Find("TowerPoisonEffect"));
    }

    [Fact]
    public void TheCrystalTowerGivesTheMonstersInRangeARandomElement()
    {
        StartWithTower(TowerType.CrystalTower);
        HealthScript near = Spawn("SmallMonster", -300);
        Host.Run(5.1f);
        int element = TowerScript.towerAnimationNumber;
        Assert.InRange(element, 1, 3);
        // Element 1, 2 or 3 sets exactly the fire, ice or poison flag and shows the matching
        // effect object.
        Assert.Equal(new[] { element == 1, element == 2, element == 3 }, new[] { near.towetFireEffectDMG, near.towetIceEffectDMG, near.towetPoisonEffectDMG });
        Assert.NotNull(GameObject.Find(new[] { "TowerFireEffect", "TowerIceEffect", "TowerPoisonEffect" }[element - 1]));
    }
}
