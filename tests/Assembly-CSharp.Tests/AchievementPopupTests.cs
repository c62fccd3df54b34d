/*
 * Buys a tower in the shop and checks that the first achievement it earns shows a popup that goes
 * away after about 3 s. An achievement already saved as owned sets its flag without a popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementPopupTests : World
{
    [Fact]
    public void ANewAchievementShowsItsPopupForAWhileAndAnOwnedOneNothing()
    {
        PlayerPrefs.SetInt("Gold", 20000);
        PlayerPrefs.SetInt("TowersLevel" + (int)TowerType.BlackTower, 2);
        PlayerPrefs.SetInt("Achievement" + (int)AchievementName.UltimateTower, 1);
        Shop shop = OpenShop();

        shop.ActualSelectedTower((int)TowerType.CrystalTower);
        shop.SetCost(1000);
        shop.Buy();
        Host.Step();
        Image popup = Find<Image>("AchievementPopup");
        Assert.Equal("Ach_CrystalPower", popup.sprite.name);
        Host.Run(3.1f);
        Assert.Null(GameObject.Find("AchievementPopup"));

        // Four upgrades take the Crystal Tower from level 1 to 5. UltimateTower is saved as owned
        // beforehand, so only the flag turns on.
        for (int level = 1; level < 5; level++)
        {
            shop.Upgrade();
        }
        Assert.Equal(5, PlayerData.towersLevel[(int)TowerType.CrystalTower]);
        Host.Step();
        Assert.Null(GameObject.Find("AchievementPopup"));
        Assert.True(Achievements.ultimateTower);
    }
}
