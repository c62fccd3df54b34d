/*
 * Checks two things. A perfect win saves the Perfection achievement, shows its popup and reports
 * the Google Play id, and does so only once. ResetAchievementsIcons changes the menu icons and the
 * static flags but leaves the saved keys.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AchievementTests : World
{
    [Fact]
    public void APerfectWinUnlocksPerfectionOnceAndSendsIt()
    {
        StartBattle();
        Program.PlayBattle();
        Host.Step();
        Assert.Equal("Ach_Perfection", Find<Image>("AchievementPopup").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement" + (int)AchievementName.Perfection, 0));
        Assert.Contains("ACHIEVEMENT_ID_PERFECTION", SA_Singleton<GooglePlayManager>.Instance.unlockedAchievements);

        // A restarted and replayed perfect battle still shows PERFECT! but no second popup.
        Object.FindObjectOfType<MainMenuEvents>().RestartLevel();
        Host.Step();
        Program.PlayBattle();
        Host.Run(0.5f);
        Assert.Equal("PERFECT!", TextOf("Perfect"));
        Assert.Null(GameObject.Find("AchievementPopup"));
    }

    [Fact]
    public void ResettingTheIconsPaintsThemRedAndKeepsTheSave()
    {
        PlayerPrefs.SetInt("Achievement" + (int)AchievementName.Endless, 1);
        Host.LoadScene("MainMenu");
        Host.Step();
        Assert.True(Achievements.endless);
        // All twelve icons turn red and the flag clears. Reloading the menu reads the saved key
        // back, so the Endless icon returns.
        Achievements.ResetAchievementsIcons();
        for (int i = 1; i <= 12; i++)
        {
            Assert.Equal("redMark", Find<Image>("Achievement" + i).sprite.name);
        }
        Assert.False(Achievements.endless);
        Host.LoadScene("MainMenu");
        Host.Step();
        Assert.Equal("Ach_Endless", Find<Image>("Achievement1").sprite.name);
    }
}
