using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part, as Unity would with the game's scenes and a player: from the main menu
/// (Continue, or a new game through the story scene) to the map, level 1 on Normal, the loading
/// screen and the battle, tapping at the nearest monster every half second until it ends. The save
/// is kept between runs.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("MainMenu");
        Host.Step();
        MainMenuEvents menu = UnityEngine.Object.FindObjectOfType<MainMenuEvents>();
        if (GameObject.Find("Continue") != null)
        {
            menu.GoToMap();
        }
        else
        {
            menu.NextScene();
        }
        while (Application.loadedLevelName != "CampaignMap")
        {
            Host.Step();
        }

        CampaignLevelsController map = UnityEngine.Object.FindObjectOfType<CampaignLevelsController>();
        map.SelectLevel(1);
        map.SelectDifficulty((int)GameDifficulty.Normal);
        UnityEngine.Object.FindObjectOfType<MainMenuEvents>().ChangeScene("LoadingScene");
        Host.Step();
        Host.Step();
        Console.WriteLine(TextOf("LoadingSceneText"));

        UnityEngine.Object.FindObjectOfType<LoadingScene>().ContinueButton();
        Host.Step();
        PlayBattle();
        foreach (string name in new[] { "Koniec", "Time", "Killed", "Accuracy", "Coins", "Perfect" })
        {
            Console.WriteLine(TextOf(name));
        }
        Console.WriteLine("Gold saved: " + PlayerPrefs.GetInt("Gold", 0));
        Application.Quit();
        return 0;
    }

    static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// A tap on a world point, and the frame that sees it.
    /// </summary>
    public static void TapAt(float x, float y)
    {
        Host.Tap(new Vector3(x + Screen.width / 2, y + Screen.height / 2, 0));
        Host.Step();
    }

    /// <summary>
    /// Taps at the nearest living monster every half second (or as given) until the end menu
    /// shows.
    /// </summary>
    public static void PlayBattle(float tapEvery = 0.5f)
    {
        for (float time = 0; time < 120 && GameObject.Find("Koniec") == null; time += tapEvery)
        {
            HealthScript target = null;
            foreach (string name in new[] { "SmallMonster(Clone)", "Caterpillar(Clone)", "Ant(Clone)" })
            {
                GameObject monster = GameObject.Find(name);
                if (monster != null && monster.GetComponent<HealthScript>().HP > 0 && (target == null || monster.transform.position.x < target.transform.position.x))
                {
                    target = monster.GetComponent<HealthScript>();
                }
            }
            if (target != null)
            {
                TapAt(target.transform.position.x, target.transform.position.y);
            }
            Host.Run(tapEvery);
        }
    }
}
