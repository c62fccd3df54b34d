/*
 * Saves ten endless scores and one achievement flag, then loads the main menu. It checks that the
 * scores are listed by rank, that only the owned achievement's icon shows and is reported to
 * Google Play, and that no Continue object exists.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : World
{
    [Fact]
    public void ShowsTheSavedScoresAndOwnedAchievements()
    {
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("endlessPoints" + i, 1000 - i * 100);
        }
        PlayerPrefs.SetInt("Achievement" + (int)AchievementName.Shopaholic, 1);
        Host.LoadScene("MainMenu");
        Host.Step();

        Assert.Equal("1. 1000", TextOf("Score1"));
        Assert.Equal("10. 100", TextOf("Score10"));
        Assert.Equal("Ach_Shopaholic", Find<Image>("Achievement5").sprite.name);
        Assert.Null(Find<Image>("Achievement4").sprite);
        Assert.Contains("ACHIEVEMENT_ID_SHOPAHOLIC", SA_Singleton<GooglePlayManager>.Instance.unlockedAchievements);
        Assert.Null(GameObject.Find("Continue"));
        Assert.Empty(Host.Errors);
    }
}
