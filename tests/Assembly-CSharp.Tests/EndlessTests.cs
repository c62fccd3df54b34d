using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class EndlessTests : World
{
    static readonly string[] Kinds = { "SmallMonster(Clone)", "Caterpillar(Clone)", "Ant(Clone)", "BigMonster(Clone)" };

    /// <summary>
    /// The battlefield with the endless spawner: 20 monsters (a big one at 14 and 15, the boss
    /// waves'; a boss with BossScript dies only in the scenes of levels 22 and 24), the appear
    /// point on the right and the background it repaints.
    /// </summary>
    static void EndlessScene()
    {
        Battlefield();
        Obj("AppearSpawner", null, 1000, Ground);
        Obj("BackGround").AddComponent<Renderer>();
        EndlessMode endless = Obj("Endless").AddComponent<EndlessMode>();
        endless.enemies = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            endless.enemies[i] = Resources.Load("Monsters/" + Monsters[i % Monsters.Length], typeof(GameObject)) as GameObject;
        }
        endless.enemies[14] = endless.enemies[15] = Resources.Load("Monsters/BigMonster", typeof(GameObject)) as GameObject ?? Monster("BigMonster", 100, 50, 100);
        endless.menuAfterEnd = Object.FindObjectOfType<TowerScript>().menuAfterEnd;
    }

    static EndlessMode Enter()
    {
        Host.RegisterScene("EndlessMode", EndlessScene);
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("EndlessMode");
        Host.Step();
        return Object.FindObjectOfType<EndlessMode>();
    }

    /// <summary>
    /// Taps just ahead of the leftmost living monster every half second until done.
    /// </summary>
    static void Play(float seconds, System.Func<bool> done)
    {
        for (float time = 0; time < seconds && !done(); time += 0.5f)
        {
            HealthScript target = null;
            foreach (string name in Kinds)
            {
                GameObject monster = GameObject.Find(name);
                if (monster != null && monster.GetComponent<HealthScript>().HP > 0 && (target == null || monster.transform.position.x < target.transform.position.x))
                {
                    target = monster.GetComponent<HealthScript>();
                }
            }
            if (target != null)
            {
                float x = target.transform.position.x;
                Program.TapAt(x - target.speed.x * (x + 740) / 1500, target.transform.position.y);
            }
            Host.Run(0.5f, 1f / 20);
        }
        Host.Step();
    }

    [Fact]
    public void AWaveIsBoughtFromItsBudgetAndTheNextComesOnceItIsCleared()
    {
        Enter();
        Assert.True(EndlessMode.isEndlessMode);
        Assert.Equal(GameDifficulty.Endless, PlayerData.levelDifficulty);

        // Wave 1's budget of 1 buys one cost-1 monster a little over 3 s in; it comes 2 s later,
        // at the appear point.
        Host.Run(3.5f);
        Assert.Equal(1, PlayerData.EnemysNumber);
        Assert.Null(GameObject.Find("Caterpillar(Clone)"));
        Host.Run(2);
        Assert.InRange(GameObject.Find("Caterpillar(Clone)").transform.position.x, 900, 1030);

        Play(30, () => TowerScript.waves == 2);
        Assert.Equal("Waves: 2", TextOf("Wave"));
        // 10 for the kill and 20 for a wave that left the tower unhurt.
        Assert.Equal("Score: 30", TextOf("Score"));
        Assert.Equal("PERFECT WAVE: +20 POINTS!", TextOf("PerfectWave"));
        Host.Run(3.5f);
        Assert.InRange(PlayerData.EnemysNumber, 2, 3);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ThirtyWavesEndInASummaryThenTheWavesGoOn()
    {
        EndlessMode endless = Enter();
        var bossWaves = new HashSet<int>();
        System.Func<bool> summary = () =>
        {
            if (GameObject.Find("BigMonster(Clone)") != null)
            {
                bossWaves.Add(TowerScript.waves);
            }
            return EndlessMode.endlessSummary;
        };
        Play(900, summary);
        // Each boss has to go once killed for its wave to end.
        Assert.Equal(new[] { 10, 20, 30 }, bossWaves.OrderBy(w => w));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Endless Summary:", TextOf("Koniec"));
        Assert.Equal(TextOf("Score"), TextOf("ScoreEnd"));
        Assert.Equal("Waves Completed: 30", TextOf("WavesEnd"));
        Assert.Equal("Accuracy: " + (100f * PlayerData.hittedEnemys / PlayerData.Shots).ToString("F1") + "%", TextOf("Accuracy"));
        Assert.Equal("Actual tower HP: 30 / 30", TextOf("TowerHPEnd"));

        endless.ContinueWaves();
        Assert.Equal(string.Empty, endless.menuAfterEnd.transform.Find("ScoreEnd").GetComponent<Text>().text);
        endless.Nex30Waves();
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Koniec"));
        Play(60, () => TowerScript.waves == 32);
        Assert.Equal("Waves: 32", TextOf("Wave"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ALossShowsTheEndlessSummaryAndSavesTheScoreAmongTheBest()
    {
        PlayerPrefs.SetInt("endlessPoints0", 500);
        PlayerPrefs.SetInt("endlessPoints1", 40);
        PlayerPrefs.SetInt("endlessPoints2", 5);
        EndlessMode endless = Enter();
        Play(60, () => TowerScript.waves == 3);
        int score = TowerScript.points;
        // No more taps: the monsters walk up and bring the tower down.
        for (int i = 0; i < 120 && GameObject.Find("Koniec") == null; i++)
        {
            Host.Run(1);
        }
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Endless summary:", TextOf("Koniec"));
        Assert.Equal("Score: " + score, TextOf("ScoreEnd"));
        Assert.Equal("Actual tower HP: 0 / 30", TextOf("TowerHPEnd"));
        Assert.Equal(score, SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard("LEADERBOARD_ID_ENDLESS_1").score);
        Assert.Equal(new[] { 500, score, 40, 5, 0 }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("endlessPoints" + i, -1)));

        // The same button after a loss starts the run afresh.
        endless.Nex30Waves();
        Host.Step();
        Host.Step();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, TowerScript.points);
        Assert.Null(GameObject.Find("Koniec"));
        Assert.Empty(Host.Errors);

        Application.Quit();
        Restart();
        Host.LoadScene("MainMenu");
        Host.Step();
        Assert.Equal("2. " + score, TextOf("Score2"));
    }

    [Fact]
    public void Wave50UnlocksEndlessAndPastWave150AnyMonsterIsBoughtAndEveryFifthWaveWaitsForItsBoss()
    {
        EndlessMode endless = Enter();
        // Ids up to 4 and 19 are tier 1's, all of them small monsters here; the rest are ants, and
        // the boss a caterpillar. A budget of 4 a wave from the second wave on.
        GameObject[] kinds = endless.enemies.Take(3).ToArray();
        for (int i = 0; i < 20; i++)
        {
            endless.enemies[i] = kinds[i < 5 || i == 19 ? 0 : i == 15 ? 1 : 2];
        }
        endless.spawnsPointsInWave = Enumerable.Repeat(4, 30).ToArray();
        EndlessMode.waveNumber = 49;
        Play(60, () => TowerScript.waves == 2);
        Assert.True(Achievements.endless);
        Assert.Contains("ENDLESS_ACHIEVEMENT_ID", SA_Singleton<GooglePlayManager>.Instance.unlockedAchievements);

        EndlessMode.waveNumber = 151;
        bool ants = false;
        Play(300, () =>
        {
            ants |= GameObject.Find("Ant(Clone)") != null;
            return TowerScript.waves == 7;
        });
        // Wave 156 has come: wave 155's boss went with the rest of it.
        Assert.Equal(156, EndlessMode.waveNumber);
        Assert.True(ants);
        Assert.DoesNotContain(Kinds, kind => GameObject.Find(kind)?.GetComponent<HealthScript>().HP > 0);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void MonstersFromWave31OnHave80PercentMoreHPAnd70PercentMoreAttack()
    {
        Enter();
        HealthScript first = Spawn("SmallMonster", 600);
        Host.Step();
        EndlessMode.waveNumber = 31;
        HealthScript later = Spawn("SmallMonster", 600);
        Host.Step();
        Assert.Equal(new[] { 10f, 2f }, new[] { first.HP, first.attackDMG });
        Assert.Equal(18f, later.HP, 3);
        Assert.Equal(3.4f, later.attackDMG, 3);
    }
}
