/*
 * Checks that data written in one run is read back after Restart. The first test covers a shop
 * purchase kept through PlayerPrefs. The second covers the HP value that SaveLoadSystem keeps in a
 * file under persistentDataPath.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveFileTests : World
{
    [Fact]
    public void PurchasesAreKeptOnDiskForTheNextRun()
    {
        PlayerPrefs.SetInt("Gold", 500);
        Host.LoadScene("MainMenu");
        Host.Step();
        // The menu and story scene run first so the starting loadout exists before the shop; the
        // bought IceArrow joins NormalArrow.
        Host.LoadScene("StoryScene");
        Host.Step();
        Host.LoadScene("Shop");
        Host.Step();
        Shop shop = Object.FindObjectOfType<Shop>();
        shop.ActualSelectedSkill((int)SkillType.IceArrow);
        shop.SetCost(100);
        shop.Buy();
        Application.Quit();

        Restart();
        Host.LoadScene("MainMenu");
        Host.Step();
        Assert.Equal(new[] { SkillType.NormalArrow, SkillType.IceArrow }, PlayerData.myActualSkills);
        // 500 gold minus the 100 cost leaves 400; the new skill is at level 1, and the tower list
        // holds only tower 1.
        Assert.Equal(400, PlayerData.myActualGold);
        Assert.Equal(1, PlayerData.skillsLevel[(int)SkillType.IceArrow]);
        Assert.Equal(new[] { 1 }, PlayerData.towers);
    }

    [Fact]
    public void TheHPFileIsSavedAndLoadedAndAShortOneIsIgnored()
    {
        Host.LoadScene("MainMenu");
        SaveLoadSystem save = Object.FindObjectOfType<MainMenuEvents>().save;
        save.HP = 42;
        save.Save();
        SaveLoadSystem loaded = new SaveLoadSystem();
        loaded.Load();
        Assert.Equal(42, loaded.HP);

        // A two-byte file is too short for the data, so Load keeps the HP of 42 from the previous
        // load.
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "savedData.sv"), new byte[] { 7, 7 });
        loaded.Load();
        Assert.Equal(42, loaded.HP);
    }
}
