/*
 * Checks that the campaign map refuses locked levels and refuses Hard on a level with no Normal
 * win. It then checks that the chosen level reaches the loading scene and is loaded from there.
 */
using UnityEngine;
using Xunit;

public class CampaignMapTests : World
{
    [Fact]
    public void OnlyUnlockedLevelsAndHardAfterANormalWinCanBeChosen()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("CampaignMap");
        Host.Step();
        CampaignLevelsController map = Object.FindObjectOfType<CampaignLevelsController>();

        // Level 3 is locked in a fresh save, so the selection stays at level 1.
        map.SelectLevel(3);
        Assert.Equal(1, PlayerData.ActualSelectedLevel);
        map.SelectLevel(1);
        map.SelectDifficulty((int)GameDifficulty.Easy);
        Assert.Equal(GameDifficulty.Easy, PlayerData.levelDifficulty);

        // What TowerScript.Win records for a win of level 2 on Normal.
        PlayerData.playerGameLevel = 3;
        PlayerData.LevelToDifficulty[2] = GameDifficulty.Normal;
        map.SelectLevel(3);
        Assert.Equal(3, PlayerData.ActualSelectedLevel);
        // Level 3 has no Normal win recorded, so Hard is refused and the difficulty stays Easy.
        // Level 2 has one, so Hard is accepted.
        map.SelectDifficulty((int)GameDifficulty.Hard);
        Assert.Equal(GameDifficulty.Easy, PlayerData.levelDifficulty);
        map.SelectLevel(2);
        map.SelectDifficulty((int)GameDifficulty.Hard);
        Assert.Equal(GameDifficulty.Hard, PlayerData.levelDifficulty);
        map.SelectLevel(1);
        // Selecting another level sets the difficulty back to Normal.
        Assert.Equal(GameDifficulty.Normal, PlayerData.levelDifficulty);
        map.SelectLevel(2);

        Object.FindObjectOfType<MainMenuEvents>().ChangeScene("LoadingScene");
        Host.Step();
        Host.Step();
        Assert.StartsWith("Mission 2: The Plains", TextOf("LoadingSceneText"));
        Assert.Equal("loading_background1", Find<UnityEngine.UI.Image>("BG_image").sprite.name);

        LoadingScene loading = Object.FindObjectOfType<LoadingScene>();
        // HideText toggles: the first call blanks the mission text and the second restores it.
        loading.HideText();
        Assert.Equal(string.Empty, TextOf("LoadingSceneText"));
        loading.HideText();
        Assert.StartsWith("Mission 2", TextOf("LoadingSceneText"));
        loading.ContinueButton();
        Host.Step();
        Assert.Equal("Level2", Application.loadedLevelName);
    }
}
