using UnityEngine;
using Xunit;

public class ShopTests : World
{
    Shop OpenShop()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        Object.FindObjectOfType<MainMenuEvents>().ChangeScene("Shop");
        Host.Step();
        Host.Step();
        return Object.FindObjectOfType<Shop>();
    }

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

        shop.Upgrade();
        Assert.Equal(760, PlayerData.myActualGold);
        Assert.Equal(2, PlayerData.skillsLevel[(int)SkillType.FireArrow]);
        Assert.Equal("Cost: 196", TextOf("txt_Cost"));
        Assert.Equal(new[] { 760, 1, 2, 1 }, new[] { PlayerPrefs.GetInt("Gold", 0), PlayerPrefs.GetInt("Skill0", 0), PlayerPrefs.GetInt("SkillsLevel1", 0), PlayerPrefs.GetInt("AllSkillsUpgrades", 0) });

        shop.ActualSelectedSkill((int)SkillType.IceArrow);
        shop.SetCost(5000);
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
        Assert.Equal(760 - 200 - 290 - 100, PlayerData.myActualGold);
        Assert.Equal(new[] { 1, 2 }, PlayerData.towers);
        Assert.Equal(TowerType.HeavyWoodenTower, PlayerData.myActualTower);

        shop.ActualSelectedTower((int)TowerType.LightWoodenTower);
        shop.SetTowerOrUnit();
        Assert.Equal(new[] { 1, 2, 1, 2 }, new[] { PlayerPrefs.GetInt("Tower", 0), PlayerPrefs.GetInt("towerListLegth", 0), PlayerPrefs.GetInt("tower0", 0), PlayerPrefs.GetInt("TowersLevel1", 0) });
        Assert.Empty(Host.Errors);
    }
}
