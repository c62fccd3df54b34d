/*
 * Checks game rules that depend on saved progress: monster scaling by difficulty, damage
 * modifiers, accuracy and perfect-run results, level records, syncing of saved values, and skill
 * loading. Each test seeds PlayerPrefs and starts a battle or the menu through World helpers. It
 * then reads HealthScript fields, on-screen text or PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class RuleTests : World
{
    [Fact]
    public void DifficultyScalesTheMonsters()
    {
        PlayerPrefs.SetInt("LevelToDifficulty1", (int)GameDifficulty.Normal);
        StartBattle(1, GameDifficulty.Easy, null);
        HealthScript easy = Spawn("SmallMonster", 500);
        HealthScript poor = Spawn("SmallMonster", 500);
        // poor isolates the gold reward: set to 1 before the scaling Step, it ends at 1, while the
        // untouched monster ends at 2.
        poor.goldReward = 1;
        Host.Step();
        Assert.Equal(new[] { 5f, 1f, 2f, 5f, 1f }, new[] { easy.HP, easy.attackDMG, easy.goldReward, easy.pointsReward, poor.goldReward });

        StartBattle(1, GameDifficulty.Hard, null);
        HealthScript hard = Spawn("SmallMonster", 500);
        Host.Step();
        // Hard HP is compared to three decimal places because it need not be whole; attack, gold
        // and points are 4, 10 and 10, against Easy's 1, 2 and 5.
        Assert.Equal(23, hard.HP, 3);
        Assert.Equal(new[] { 4f, 10f, 10f }, new[] { hard.attackDMG, hard.goldReward, hard.pointsReward });
    }

    [Fact]
    public void DamageIsScaledByResistanceAndSusceptibility()
    {
        // The monster's normal shot: 5, plus 5 for its fixed level.
        StartBattle(1, GameDifficulty.Normal, () => PlayerPrefs.SetInt("Unit", (int)UnitType.FriendlyMonster));
        HealthScript bitten = Spawn("SmallMonster", 0);
        bitten.HP = 100;
        Host.Step();
        // A ground tap at x = 0 aims at the spawn point, and 0.6 s is enough for the shot to land.
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.6f);
        Assert.Equal(100 - 10, bitten.HP);

        StartBattle(SkillType.DoubleDamageArrow);
        HealthScript monster = Spawn("SmallMonster", 0);
        monster.HP = 100;
        // With 0.25 resistance the monster takes 0.75 of the damage, and 0.5 susceptibility adds
        // half: 6 × 2 = 12, × 0.75 = 9, × 1.5 = 13.5.
        monster.normalResistance = 0.25f;
        monster.susceptibilityOnNormal = 0.5f;
        Host.Step();
        Program.TapAt(0, Scenes.Ground);
        Host.Run(0.6f);
        // (5, plus 1 for the normal arrow's level) × 2 for double damage × 0.75 × 1.5.
        Assert.Equal(100 - 13.5f, monster.HP, 3);
    }

    [Fact]
    public void OneArrowAKillIsFullAccuracyAndADamagedTowerNoPerfect()
    {
        StartBattle(1, GameDifficulty.Normal, () => PlayerPrefs.SetInt("Unit", (int)UnitType.GoldenArcher));
        DamageTheTower();
        // One arrow, one hit gives 100.0% and the EaglesEye achievement; the tower damaged
        // beforehand changes the Perfect text and leaves PerfectToLevel1 and Perfection at 0.
        Program.PlayBattle(1.5f);
        Assert.Equal("Accuracy 100.0%", TextOf("Accuracy"));
        Assert.Equal("Your tower was damaged", TextOf("Perfect"));
        Assert.Equal(new[] { 1, 0, 0 }, new[] { PlayerPrefs.GetInt("Achievement" + (int)AchievementName.EaglesEye, 0), PlayerPrefs.GetInt("PerfectToLevel1", 0), PlayerPrefs.GetInt("Achievement" + (int)AchievementName.Perfection, 0) });
    }

    [Fact]
    public void WinsRaiseTheProgressAndRecordTheExtraLevels()
    {
        Host.RegisterScene("Level26", Scenes.Battle);
        Host.RegisterScene("Level29", Scenes.Battle);
        StartBattle(26, GameDifficulty.Normal, null);
        Program.PlayBattle();
        // Winning level 26 raises PlayerGameLevel and SpecialGameLevel1 to 26 and leaves
        // SpecialGameLevel2 unset.
        Assert.Equal(new[] { 26, 26, 0 }, new[] { PlayerPrefs.GetInt("PlayerGameLevel", 0), PlayerPrefs.GetInt("SpecialGameLevel1", 0), PlayerPrefs.GetInt("SpecialGameLevel2", 0) });

        // With SpecialGameLevel1 seeded at 28, winning level 29 keeps it at 28 and writes 29 to
        // SpecialGameLevel2.
        StartBattle(29, GameDifficulty.Normal, () => PlayerPrefs.SetInt("SpecialGameLevel1", 28));
        Program.PlayBattle();
        Assert.Equal(new[] { 28, 29 }, new[] { PlayerPrefs.GetInt("SpecialGameLevel1", 0), PlayerPrefs.GetInt("SpecialGameLevel2", 0) });
    }

    [Fact]
    public void AReplayOnEasyLowersNoRecord()
    {
        // The stored records beat this run: progress 5, Hard on level 1 and a perfect flag. An
        // Easy win on level 1 with a damaged tower must keep all three.
        PlayerPrefs.SetInt("PlayerGameLevel", 5);
        PlayerPrefs.SetInt("LevelToDifficulty1", (int)GameDifficulty.Hard);
        PlayerPrefs.SetInt("PerfectToLevel1", 1);
        StartBattle(1, GameDifficulty.Easy, null);
        DamageTheTower();
        Program.PlayBattle();
        Assert.Equal("Your tower was damaged", TextOf("Perfect"));
        Assert.Equal(new[] { 5, (int)GameDifficulty.Hard, 1 }, new[] { PlayerPrefs.GetInt("PlayerGameLevel", 0), PlayerPrefs.GetInt("LevelToDifficulty1", 0), PlayerPrefs.GetInt("PerfectToLevel1", 0) });
    }

    [Fact]
    public void CheckLastVersionWritesOnlyWhatChanged()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        // The first call brings PlayerPrefs in line with PlayerData; Tower is then changed to 99
        // in PlayerPrefs alone, and only gold changes in memory.
        SaveAndLoad.CheckLastVersion();
        PlayerPrefs.SetInt("Tower", 99);
        PlayerData.myActualGold = 150;
        SaveAndLoad.CheckLastVersion();
        // The second call writes the new gold, 150, but leaves Tower at 99, so only fields whose
        // in-memory value changed are written. The third call writes Tower as 2 once myActualTower
        // changes.
        Assert.Equal(new[] { 150, 99 }, new[] { PlayerPrefs.GetInt("Gold", 0), PlayerPrefs.GetInt("Tower", 0) });
        PlayerData.myActualTower = TowerType.HeavyWoodenTower;
        SaveAndLoad.CheckLastVersion();
        Assert.Equal(2, PlayerPrefs.GetInt("Tower", 0));
    }

    [Fact]
    public void SkillsLoadUpToTheFirstGap()
    {
        PlayerPrefs.SetInt("Skill0", (int)SkillType.NormalArrow);
        PlayerPrefs.SetInt("Skill1", (int)SkillType.FireArrow);
        // Slot 2 is left empty, so loading stops after slot 1 and the IceArrow in slot 3 is not
        // loaded.
        PlayerPrefs.SetInt("Skill3", (int)SkillType.IceArrow);
        Host.LoadScene("MainMenu");
        Host.Step();
        Assert.Equal(new[] { SkillType.NormalArrow, SkillType.FireArrow }, PlayerData.myActualSkills);
    }
}
