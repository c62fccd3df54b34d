/*
 * Exercises the shop through its public button methods and checks gold, owned items, levels,
 * unlock state, cost labels and the PlayerPrefs keys they are saved to. Buying takes calls in
 * order: ActualSelectedSkill, ActualSelectedTower or ActualSelectedUnit picks the item, then
 * SetCost sets the price that Buy spends. Upgrade acts on the current selection. Unlocked reads an
 * item's state from its button image.
 */
using UnityEngine;
using Xunit;

public class ShopTests : World
{
    [Fact]
    public void BuyAndUpgradeSpendTheGoldAndAreSaved()
    {
        PlayerPrefs.SetInt("Gold", 1000);
        Shop shop = OpenShop();

        shop.ActualSelectedSkill((int)SkillType.FireArrow);
        shop.SetCost(100);
        shop.Buy();
        Assert.Equal(900, PlayerData.myActualGold);
        Assert.Equal(new[] { SkillType.FireArrow }, PlayerData.myActualSkills);
        Assert.Equal("Gold: 900", TextOf("txt_Gold"));

        // Upgrading FireArrow to level 2 costs 140 (900 - 760), and the next upgrade shows 196, so
        // here each step is 1.4 times the last: 100 × 1.4 = 140, then 140 × 1.4 = 196.
        shop.Upgrade();
        Assert.Equal(760, PlayerData.myActualGold);
        Assert.Equal(2, PlayerData.skillsLevel[(int)SkillType.FireArrow]);
        Assert.Equal("Cost: 196", TextOf("txt_Cost"));
        // Saved values: gold 760, slot 0 holding FireArrow as 1, its level under SkillsLevel1, and
        // one upgrade counted in AllSkillsUpgrades.
        Assert.Equal(new[] { 760, 1, 2, 1 }, new[] { PlayerPrefs.GetInt("Gold", 0), PlayerPrefs.GetInt("Skill0", 0), PlayerPrefs.GetInt("SkillsLevel1", 0), PlayerPrefs.GetInt("AllSkillsUpgrades", 0) });

        shop.ActualSelectedSkill((int)SkillType.IceArrow);
        shop.SetCost(5000);
        // With 760 gold a cost of 5000 is refused, and both gold and the skill list stay as they
        // were.
        shop.Buy();
        Assert.Equal(760, PlayerData.myActualGold);
        Assert.DoesNotContain(SkillType.IceArrow, PlayerData.myActualSkills);

        // Heavy Wooden Tower unlocks at Light Wooden Tower level 2; buying makes it the active one.
        shop.ActualSelectedTower((int)TowerType.LightWoodenTower);
        shop.SetCost(200);
        shop.Buy();
        shop.Upgrade();
        shop.ActualSelectedTower((int)TowerType.HeavyWoodenTower);
        shop.SetCost(100);
        shop.Buy();
        // The light tower costs 200 and its upgrade 290 (200 × 1.45), then the heavy tower costs
        // 100: 760 - 590 = 170.
        Assert.Equal(760 - 200 - 290 - 100, PlayerData.myActualGold);
        Assert.Equal(new[] { 1, 2 }, PlayerData.towers);
        Assert.Equal(TowerType.HeavyWoodenTower, PlayerData.myActualTower);

        shop.ActualSelectedTower((int)TowerType.LightWoodenTower);
        // SetTowerOrUnit makes the light tower active again and saves it as Tower 1, along with
        // the two-tower list, its first entry and the light tower's level 2.
        shop.SetTowerOrUnit();
        Assert.Equal(new[] { 1, 2, 1, 2 }, new[] { PlayerPrefs.GetInt("Tower", 0), PlayerPrefs.GetInt("towerListLegth", 0), PlayerPrefs.GetInt("tower0", 0), PlayerPrefs.GetInt("TowersLevel1", 0) });
        Assert.Empty(Host.Errors);
    }

    static bool Unlocked(string item)
    {
        // An item counts as unlocked when its button image has a red channel of exactly 1.
        return Find<UnityEngine.UI.Image>(item).color.r == 1f;
    }

    [Fact]
    public void CostsGrowPerLevelAndItemsUnlockByTheRules()
    {
        PlayerPrefs.SetInt("Gold", 100000);
        PlayerPrefs.SetInt("PlayerGameLevel", 3);
        PlayerPrefs.SetInt("AllSkillsUpgrades", 3);
        PlayerPrefs.SetInt("SpecialGameLevel1", 28);
        PlayerPrefs.SetInt("LevelToDifficulty28", (int)GameDifficulty.Hard);
        Shop shop = OpenShop();
        // With the seeded progress, ArmourdeArcher and FriendlyMonster start unlocked, and
        // FrostArcher and Spikes do not.
        Assert.Equal(new[] { true, false, false, true }, new[] { Unlocked("ArmourdeArcher"), Unlocked("FrostArcher"), Unlocked("Spikes"), Unlocked("FriendlyMonster") });

        // Ice Arrow at level 2 opens Resistant Armour, which at level 3 opens Double Arrows; with
        // their upgrades the paid ones reach the five that open Spikes.
        Assert.False(Unlocked("ResistantArmour"));
        shop.ActualSelectedSkill((int)SkillType.IceArrow);
        shop.SetCost(100);
        shop.Buy();
        shop.Upgrade();
        Assert.True(Unlocked("ResistantArmour"));
        shop.ActualSelectedSkill((int)SkillType.ResistantArmour);
        shop.SetCost(100);
        shop.Buy();
        Assert.False(Unlocked("DoubleArrows") || Unlocked("Spikes"));
        shop.Upgrade();
        shop.Upgrade();
        // The ResistantArmour upgrades cost 140 and then 196, and the next one shows 274, which is
        // 196 × 1.4 = 274.4.
        Assert.Equal("Cost: 274", TextOf("txt_Cost"));
        Assert.True(Unlocked("DoubleArrows") && Unlocked("Spikes"));
        shop.ActualSelectedSkill((int)SkillType.DoubleArrows);
        shop.SetCost(500);
        // For an item not yet bought, the label shows the cost given to SetCost unchanged.
        Assert.Equal("Cost: 500", TextOf("txt_Cost"));

        shop.ActualSelectedTower((int)TowerType.LightWoodenTower);
        shop.SetCost(200);
        shop.Buy();
        Assert.Equal("Cost: 290", TextOf("txt_Cost2"));
        shop.ActualSelectedUnit((int)UnitType.ArmourdeArcher);
        shop.SetCost(300);
        shop.Buy();
        // The unit's upgrade is 480, or 1.6 times its 300 price; after that one upgrade the unit
        // is at its last level and the label reads MAX LVL.
        Assert.Equal("Cost: 480", TextOf("txt_Cost2"));
        shop.Upgrade();
        Assert.Equal("Cost: MAX LVL", TextOf("txt_Cost2"));
        // Spent: IceArrow 100 + 140, ResistantArmour 100 + 140 + 196, tower 200, unit 300 + 480;
        // DoubleArrows was priced but not bought.
        Assert.Equal(100000 - 240 - 436 - 200 - 300 - 480, PlayerData.myActualGold);
    }
}
