/*
 * Calls TestMicro from the main menu and checks that it sets all five purchase flags on PlayerData
 * and saves each one under two keys: _SMicro plus the item name, and the same with Int appended.
 */
using UnityEngine;
using Xunit;

public class TestMicroTests : World
{
    [Fact]
    public void TestMicroSetsAndSavesEveryPurchase()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        Object.FindObjectOfType<MainMenuEvents>().TestMicro();
        Assert.True(PlayerData._MicroArcher && PlayerData._MicroAdvert && PlayerData._MicroMap && PlayerData._MicroSpear && PlayerData._MicroTower);
        foreach (string item in new[] { "Archer", "Advert", "Map", "Spear", "Tower" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt("_SMicro" + item, 0));
            Assert.Equal(1, PlayerPrefs.GetInt("_SMicro" + item + "Int", 0));
        }
        Assert.Empty(Host.Errors);
    }
}
