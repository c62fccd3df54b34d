using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh save folder, a reset engine, and the game's statics as a new
/// process has them.
/// </summary>
public abstract class World
{
    protected readonly string saveFolder;

    protected World()
    {
        saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
        Restart();
    }

    /// <summary>
    /// A new run of the game: the engine and the game's statics start afresh; the saved files stay.
    /// </summary>
    protected static void Restart()
    {
        Host.Reset();
        ResetStatics();
        TestScenes.Register();
    }

    /// <summary>
    /// The game's static fields as they were before any test ran; the lists are copied on restore.
    /// </summary>
    static readonly (FieldInfo field, object value)[] initialStatics = typeof(PlayerData).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null)))
        .ToArray();

    static void ResetStatics()
    {
        foreach ((FieldInfo field, object value) in initialStatics)
        {
            field.SetValue(null, value is IList list ? Activator.CreateInstance(field.FieldType, list) : value);
        }
    }

    /// <summary>
    /// The shop, reached from the main menu that loads the save.
    /// </summary>
    protected static Shop OpenShop()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        UnityEngine.Object.FindObjectOfType<MainMenuEvents>().ChangeScene("Shop");
        Host.Step();
        Host.Step();
        return UnityEngine.Object.FindObjectOfType<Shop>();
    }

    protected static void StartBattle(params SkillType[] skills)
    {
        StartBattle(1, GameDifficulty.Normal, null, skills);
    }

    /// <summary>
    /// A battle as the game gets there: a new game (the main menu, then the story scene's
    /// loadout), then the skills at level 1, the progress up to the level and the rest of the save
    /// added, the main menu loading it, the level and difficulty chosen on the campaign map.
    /// </summary>
    protected static void StartBattle(int level, GameDifficulty difficulty, Action save, params SkillType[] skills)
    {
        int progress = Math.Max(level, PlayerPrefs.GetInt("PlayerGameLevel", 1));
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("StoryScene");
        Host.Step();
        PlayerPrefs.SetInt("PlayerGameLevel", progress);
        for (int i = 0; i < skills.Length; i++)
        {
            PlayerPrefs.SetInt("Skill" + (i + 1), (int)skills[i]);
            PlayerPrefs.SetInt("SkillsLevel" + (int)skills[i], 1);
        }
        save?.Invoke();
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("CampaignMap");
        CampaignLevelsController map = UnityEngine.Object.FindObjectOfType<CampaignLevelsController>();
        map.SelectLevel(level);
        map.SelectDifficulty((int)difficulty);
        Host.LoadScene("Level" + level);
        Host.Step();
        Host.Step();
    }

    /// <summary>
    /// Lets the first monster of the wave reach the tower and hit it once.
    /// </summary>
    protected static void DamageTheTower()
    {
        for (int i = 0; i < 3000 && TowerScript.TowerHP == TowerScript.TowerMaxHP; i++)
        {
            Host.Step();
        }
    }

    protected static HealthScript Spawn(string monster, float x)
    {
        GameObject prefab = Resources.Load("Monsters/" + monster, typeof(GameObject)) as GameObject;
        HealthScript spawned = ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, Scenes.Ground, 0), prefab.transform.rotation)).GetComponent<HealthScript>();
        PlayerData.EnemysNumber++;
        return spawned;
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Find<UnityEngine.UI.Text>(name).text;
    }
}
