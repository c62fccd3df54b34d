/*
 * Runs whole battles through StartBattle, taps and Program.PlayBattle. It checks the loadout read
 * from PlayerPrefs, gold and score per kill, the win and loss screens, and what each outcome
 * saves. It also checks that pausing freezes level time and that the pause menu can restart or
 * leave the level. KillTheFirstMonster relies on the first wave having spawned after 4 s and on
 * each arrow landing within 1.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests : World
{
    /// <summary>
    /// Two arrows at the first monster of the wave, each given time to land.
    /// </summary>
    static GameObject KillTheFirstMonster()
    {
        Host.Run(4);
        GameObject first = GameObject.Find("SmallMonster(Clone)");
        // Each tap aims at the monster's current x on the ground line, so the second shot follows
        // it as it walks.
        Program.TapAt(first.transform.position.x, Scenes.Ground);
        Host.Run(1.5f);
        Program.TapAt(first.transform.position.x, Scenes.Ground);
        Host.Run(1.5f);
        return first;
    }

    [Fact]
    public void TheLoadoutIsAppliedAtTheStart()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("StoryScene");
        Host.Step();
        PlayerPrefs.SetInt("Tower", (int)TowerType.HeavyWoodenTower);
        PlayerPrefs.SetInt("Unit", (int)UnitType.Spearman);
        PlayerPrefs.SetInt("Skill1", (int)SkillType.FireSpear);
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("Level1");
        // The scene's own Unit is taken before the first Step. It is gone afterwards while a Unit
        // still exists, so the loadout replaces the object.
        GameObject sceneUnit = GameObject.Find("Unit");
        Host.Step();
        Host.Step();

        Assert.Equal("HeavyWoodenTower", Find<SpriteRenderer>("Tower").sprite.name);
        // The Heavy Wooden Tower gives a tower max HP of 40.
        Assert.Equal(40, TowerScript.TowerMaxHP);
        Assert.True(sceneUnit == null);
        Assert.NotNull(GameObject.Find("Unit"));
        Assert.Equal("NormalSpear", WeaponScript.shotPrefab.name);
        Assert.Null(GameObject.Find("FireArrow"));
        Assert.True(Find<Button>("FireSpear").interactable);
        Assert.False(Find<Button>("IceSpear").interactable);
        Assert.Equal("FireSpear", Find<Image>("FireSpear").sprite.name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TapsKillTheMonstersForGoldAndScoreAndTheWinIsSaved()
    {
        StartBattle();
        GameObject first = KillTheFirstMonster();
        // One kill gives 5 gold and 10 score. The later total of 20 coins for 4 kills keeps the
        // same 5 per monster.
        Assert.Equal("Gold: 5", TextOf("Gold"));
        Assert.Equal("Score: 10", TextOf("Score"));
        Assert.True(first == null);

        Program.PlayBattle();
        Assert.Equal("You Won !!!", TextOf("Koniec"));
        Assert.Equal("Killed: 4", TextOf("Killed"));
        Assert.Equal("20 coins gained", TextOf("Coins"));
        Assert.Equal("PERFECT!", TextOf("Perfect"));
        Assert.Equal(0, Time.timeScale);
        // The win saves: PlayerGameLevel 2 (level 2 unlocked), Normal as level 1's difficulty, the
        // perfect mark, and 120 gold.
        Assert.Equal(new[] { 2, (int)GameDifficulty.Normal, 1, 120 }, new[] { PlayerPrefs.GetInt("PlayerGameLevel", 0), PlayerPrefs.GetInt("LevelToDifficulty1", 0), PlayerPrefs.GetInt("PerfectToLevel1", 0), PlayerPrefs.GetInt("Gold", 0) });
        Assert.Empty(Host.Errors);

        // The next battle of the run counts only its own points; a wave left empty is passed over.
        Host.RegisterScene("Level2", () =>
        {
            Scenes.Battle();
            EnemyWavesSystem waves = Object.FindObjectOfType<EnemyWavesSystem>();
            // Wave 1's monsters move to wave 2 and wave 1 becomes empty, so the battle must skip
            // the empty wave and still spawn the same 4 monsters.
            waves.monstersIds2 = waves.monstersIds1;
            waves.monstersIds1 = string.Empty;
            Object.FindObjectOfType<TowerScript>().maxNewWaves = 2;
        });
        StartBattle(2, GameDifficulty.Normal, null);
        KillTheFirstMonster();
        // Score is 10 after one kill again, not 20, so the run's earlier battle adds nothing.
        Assert.Equal("Score: 10", TextOf("Score"));
        Program.PlayBattle();
        Assert.Equal("Killed: 4", TextOf("Killed"));
    }

    [Fact]
    public void MonstersAtTheTowerBringItDownAndTheLossLeavesTheEndlessScores()
    {
        PlayerPrefs.SetInt("endlessPoints0", 50);
        PlayerPrefs.SetInt("endlessPoints1", 5);
        StartBattle();
        KillTheFirstMonster();
        DamageTheTower();
        // Monsters reaching the tower take 2 HP off it, and no end screen shows yet.
        Assert.Equal(TowerScript.TowerMaxHP - 2, TowerScript.TowerHP);
        Assert.Null(GameObject.Find("Koniec"));
        // Waits at most 60 s for the loss screen.
        for (int i = 0; i < 60 && GameObject.Find("Koniec") == null; i++)
        {
            Host.Run(1);
        }
        Assert.Equal("You Lost !!!", TextOf("Koniec"));
        Assert.Equal("Killed: 1", TextOf("Killed"));
        Assert.Equal("5 coins gained", TextOf("Coins"));
        // A campaign score is none of the endless scores.
        Assert.Equal(new[] { 50, 5, -1 }, new[] { PlayerPrefs.GetInt("endlessPoints0", -1), PlayerPrefs.GetInt("endlessPoints1", -1), PlayerPrefs.GetInt("endlessPoints2", -1) });
        // A loss unlocks nothing: PlayerGameLevel stays at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerGameLevel", 0));
    }

    [Fact]
    public void PauseStopsTheGameAndTheInGameMenuRestartsTheLevel()
    {
        StartBattle();
        TowerScript tower = Object.FindObjectOfType<TowerScript>();
        // PauseGame toggles. The first call freezes timeSinceLevelLoad and disables the button,
        // and the second brings the button back.
        tower.PauseGame();
        float time = Time.timeSinceLevelLoad;
        Host.Run(1);
        Assert.Equal(time, Time.timeSinceLevelLoad);
        Assert.False(Find<Button>("Button").interactable);
        tower.PauseGame();
        Assert.True(Find<Button>("Button").interactable);

        WeaponScript weapon = Find<WeaponScript>("Shot");
        weapon.MenuIsOn();
        Assert.NotNull(GameObject.Find("PauseMenu"));
        Assert.True(PlayerData.pauseIsOn);
        // Shots is set to 2 so the reset to 0 on restart can be seen.
        PlayerData.Shots = 2;
        weapon.MenuIsOffRestart();
        Host.Step();
        Assert.True(tower == null);
        Assert.Equal(new[] { 0f, 1f }, new[] { PlayerData.Shots, Time.timeScale });
        Assert.Null(GameObject.Find("PauseMenu"));

        Find<WeaponScript>("Shot").MenuIsOffExitStage();
        Host.Step();
        Assert.Equal("CampaignMap", Application.loadedLevelName);
    }
}
