/*
 * Covers the first-run story, gold from a won battle, the mute toggle and the leaderboard calls.
 * Results are read from PlayerPrefs, static PlayerData fields, scene objects and the host's log.
 * Restart begins a fresh run that keeps saved data, so the first test can check what a later
 * launch sees.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NewGameTests : World
{
    [Fact]
    public void TheStorySceneWritesTheLoadoutAndTheMenuThenShowsContinue()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        // A fresh profile has no Continue button; the button appears once the story scene has
        // written the first-game values.
        Assert.Null(GameObject.Find("Continue"));
        Object.FindObjectOfType<MainMenuEvents>().NextScene();
        Host.Step();
        Host.Run(2.1f);
        Assert.Equal("CampaignMap", Application.loadedLevelName);
        // Slot 0 holds the value that loads back as NormalArrow, as the last assert shows after
        // the restart.
        Assert.Equal(new[] { 1, 1, 4, 1, 100 }, new[] { PlayerPrefs.GetInt("Tower", 0), PlayerPrefs.GetInt("Unit", 0), PlayerPrefs.GetInt("Skill0", 0), PlayerPrefs.GetInt("firstGame", 0), PlayerPrefs.GetInt("Gold", 0) });

        Object.FindObjectOfType<MainMenuEvents>().ChangeScene("MainMenu");
        Host.Step();
        Host.Step();
        Assert.NotNull(GameObject.Find("Continue"));
        // exitGame followed by Restart stands for quitting and relaunching, so the Continue button
        // and the skill list come back only from saved data.
        Object.FindObjectOfType<SceneManager>().exitGame();
        Restart();
        Host.LoadScene("MainMenu");
        Host.Step();
        Assert.NotNull(GameObject.Find("Continue"));
        Assert.Equal(new[] { SkillType.NormalArrow }, PlayerData.myActualSkills);
    }

    [Fact]
    public void ALevelWonAfterTheMainMenuAddsItsCoinsToTheSavedGold()
    {
        PlayerPrefs.SetInt("Gold", 500);
        StartBattle();
        Program.PlayBattle();
        Assert.Equal("You Won !!!", TextOf("Koniec"));
        // The win adds the level's coins to the 500 already saved; the last assert keeps this from
        // passing with zero coins.
        Assert.Equal(500 + TowerScript.coins, PlayerPrefs.GetInt("Gold", 0));
        Assert.True(TowerScript.coins > 0);
    }

    [Fact]
    public void TheMuteToggleMutesAndUnmutes()
    {
        StartBattle();
        PlayerData data = Object.FindObjectOfType<PlayerData>();
        data.ToggleMute();
        // Muting pauses the AudioListener and shows the Checkmark image; a second call reverses
        // both.
        Assert.True(AudioListener.pause);
        Assert.True(Find<Image>("Checkmark").enabled);
        data.ToggleMute();
        Assert.False(AudioListener.pause);
        Assert.False(Find<Image>("Checkmark").enabled);
    }

    [Fact]
    public void LeaderboardAnswersReachTheLoginScreen()
    {
        Host.LoadScene("Login");
        Host.Step();
        Login login = Object.FindObjectOfType<Login>();
        login.ShowLeaderboards(1);
        // While signed in, showing a leaderboard writes its id to the host log, and the loaded
        // callback field is null afterwards.
        Assert.Contains("Google Play: leaderboard YOUR_LEADERBOARD_ID_1", Host.Log);
        Assert.Null(GooglePlayManager.ActionLeaderboardsLoaded);

        login.LogOut();
        int logged = Host.Log.Count;
        login.ShowLeaderboards(2);
        // After LogOut, ShowLeaderboards adds nothing to the log, while LoadScore logs a
        // not-signed-in error.
        Assert.Equal(logged, Host.Log.Count);
        login.LoadScore(2);
        Assert.Contains("Leader-Boards Loaded error: : Not signed in to Google Play", Host.Log);
    }
}
