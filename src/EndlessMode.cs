/*
 * Builds and runs endless waves of enemies from a per-wave point budget, repeating a 30-wave cycle
 * of tiers. Start loads the tables and spawners and begins the first wave. Update then drives two
 * loops: while start is true, or while the live enemy count PlayerData.EnemysNumber is zero, it
 * keeps launching delayed SetNewWaveMonsters calls that each buy one monster until the budget runs
 * out; once the list is closed, it spawns the list one entry every two seconds. NewWaveStats
 * advances the counters, awards bonuses and switches tier and background, and every 30 waves
 * Wave30Summary pauses the game until ContinueWaves or Nex30Waves resumes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndlessMode : MonoBehaviour
{
    /// <summary>
    /// True while the 30-wave summary menu is open; set by Wave30Summary and cleared by
    /// ContinueWaves and Nex30Waves.
    /// </summary>
    public static bool endlessSummary;
    public static bool isEndlessMode;
    /// <summary>
    /// Counts waves over the whole run and is never reset here, unlike actualWave, which cycles 0
    /// to 29; values above 150 switch to tier 4 and add a boss every fifth wave.
    /// </summary>
    public static int waveNumber;
    public GameObject[] enemies;
    /// <summary>
    /// Point cost per monster id; Start replaces any Inspector value with a fixed 20-entry table.
    /// </summary>
    public int[] monsterSpawnCost;
    /// <summary>
    /// Point budget per position in the 30-wave cycle, indexed by actualWave; Start fills it with
    /// one of two 30-entry tables.
    /// </summary>
    public int[] spawnsPointsInWave;
    public int spawnsNumber;
    public GameObject menuAfterEnd;

    private PlayerSkills playerSkills;
    private bool createSpawnMonsterList;
    private List<int> actualWaveEnemysId;
    private List<Material> backgrounds;
    private int actualWave;
    /// <summary>
    /// Points still unspent while the current wave's list is built; it goes negative when a
    /// zero-budget wave closes.
    /// </summary>
    private int spawnPoins;
    private bool tier1;
    private bool tier2;
    private bool tier3;
    private bool tier4;
    private bool monsterIsSpawned;
    private bool spawnNewMonsters;
    /// <summary>
    /// Index of the next entry of actualWaveEnemysId to spawn; reset to 0 when a list is closed.
    /// </summary>
    private int waveSpawns;
    /// <summary>
    /// Cleared while a spawn coroutine waits, so Update starts only one SpawnMonsterAfterTime at a
    /// time.
    /// </summary>
    private bool newSpawn;
    private int actualBkgId;
    private GameObject execSpawner;
    private GameObject antSpawner;
    private GameObject smallSpawner;
    private GameObject tripodSpawner1;
    private GameObject tripodSpawner2;
    private GameObject flyingSpawner;
    private GameObject boss1Spawner;
    private GameObject boss2Spawner;
    private GameObject appearSpawner;
    private bool test1;
    private float accuracy;

    public float spawnTime = 0.8f;
    public float spawnDelay = 1f;

    /// <summary>
    /// Once the remaining budget falls below this, the wave list is closed; CheckTierChange sets it
    /// per tier.
    /// </summary>
    private int tierLowestMonsterCost = 1;
    /// <summary>
    /// True until the first wave list is closed; while true, Update starts a list-building
    /// coroutine every frame.
    /// </summary>
    private bool start = true;
    /// <summary>
    /// Lets NewWaveStats advance the counters only once per wave, although NextWave runs every
    /// frame while no enemies are left; re-armed when the next list closes.
    /// </summary>
    private bool newWaveStats = true;

    /// <summary>
    /// Clears the summary texts, hides the menu and restores normal time after Wave30Summary paused
    /// the game; actualWave has already been reset by CheckTierChange.
    /// </summary>
    public void ContinueWaves()
    {
        GameObject.Find("Koniec").GetComponent<Text>().text = string.Empty;
        GameObject.Find("ScoreEnd").GetComponent<Text>().text = string.Empty;
        GameObject.Find("WavesEnd").GetComponent<Text>().text = string.Empty;
        GameObject.Find("Accuracy").GetComponent<Text>().text = string.Empty;
        GameObject.Find("TowerHPEnd").GetComponent<Text>().text = string.Empty;

        menuAfterEnd.SetActive(false);
        Time.timeScale = 1f;
        endlessSummary = false;
    }

    // Use this for initialization
    private void Start()
    {
        PlayerData.levelDifficulty = GameDifficulty.Endless;
        isEndlessMode = true;

        playerSkills = new PlayerSkills();

        createSpawnMonsterList = true;

        if (Application.loadedLevelName == "EndlessMode4")
        {
            spawnDelay = 0.5f;
        }
        //ID  0  1  2  3  4  5  6  7  8  9  10 11 12 13 14 15 16 17 18 19
        monsterSpawnCost = new int[] { 1, 2, 4, 2, 4, 5, 3, 4, 5, 4, 6, 7, 5, 4, 5, 6, 8, 7, 5, 1 };

        if (Application.loadedLevelName == "EndlessMode4")
        {
            // Entry 9 is zero, so that wave buys no monster and its list holds only the boss added
            // when the list closes.
            spawnsPointsInWave = new int[] { 1, 7, 9, 11, 16, 27, 20, 21, 18, 0, 15, 19, 27, 29, 31, 33, 35, 32, 30, 14, 25, 34, 33, 42, 41, 46, 44, 50, 39, 10 };
        }
        else
        {
            spawnsPointsInWave = new int[] { 1, 3, 6, 8, 11, 9, 13, 11, 13, 0, 10, 14, 22, 15, 17, 18, 19, 22, 25, 8, 17, 19, 19, 35, 26, 31, 34, 33, 39, 10 };
        }

        // The first wave uses entry 0; later waves load their budget in NewWaveStats.
        spawnPoins = spawnsPointsInWave[0];

        actualWaveEnemysId = new List<int>();
        backgrounds = new List<Material>();

        PlayerData.EnemysNumber = 0;
        // Starts the live enemy count at the Inspector's spawnsNumber; each closed wave list adds
        // its own length on top.
        PlayerData.EnemysNumber += spawnsNumber;

        tier1 = true;
        waveNumber = 1;
        TowerScript.waves = 1;
        actualBkgId = 0;
        TowerScript.points = 0;
        actualWave = 0;

        execSpawner = GameObject.Find("ExecSpawner");
        antSpawner = GameObject.Find("AntSpawner");
        smallSpawner = GameObject.Find("SmallSpawner");
        tripodSpawner1 = GameObject.Find("Tripod1Spawner");
        tripodSpawner2 = GameObject.Find("Tripod2Spawner");
        flyingSpawner = GameObject.Find("FlyingMonsterSpawner");
        boss1Spawner = GameObject.Find("Boss1Spawner");
        boss2Spawner = GameObject.Find("Boss2Spawner");
        appearSpawner = GameObject.Find("AppearSpawner");
        // Buys the first monster at once; the rest come from the coroutines Update starts while
        // start is true.
        SetNewWaveMonsters();
        // Loads materials Bkg0 to Bkg6; actualBkgId reaches at most 3 in the first cycle and at
        // most 6 later (a random 1 to 3 plus three steps), so it stays inside these seven.
        for (int i = 0; i < 7; i++)
        {
            if (Application.loadedLevelName == "EndlessMode4")
            {
                backgrounds.Add(Resources.Load("EndlessBkg/Bkg" + i, typeof(Material)) as Material);
            }
            else
            {
                backgrounds.Add(Resources.Load("EndlessBkg/Bkg" + i, typeof(Material)) as Material);
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
        // Runs every frame while no enemies remain; each frame adds another delayed purchase until
        // the list closes and raises EnemysNumber.
        if ((PlayerData.EnemysNumber == 0) && (!start))
        {
            NextWave();
        }

        // Calls that land after the list is closed do nothing, because createSpawnMonsterList is
        // then false.
        if (start)
        {
            StartCoroutine(SetNewWaveMonstersAfterTime());
        }

        // Spawns the next list entry once the list is closed and no spawn coroutine is waiting;
        // the coroutine clears spawnNewMonsters after the last entry.
        if (spawnNewMonsters && !start && newSpawn)
        {
            StartCoroutine(SpawnMonsterAfterTime(2, actualWaveEnemysId[waveSpawns]));
        }
        if (waveNumber == 50)
        {
            Achievements.SetAchievementByName(AchievementName.Endless);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ENDLESS_ACHIEVEMENT_ID");
        }
    }

    /// <summary>
    /// Random.Range's upper bound is exclusive, so (8, 20, 14, 15) yields 8 to 19, with 14 and 15
    /// turned into 9, which makes 9 more likely.
    /// </summary>
    public int RandomExcept(int min, int max, int except, int except2)
    {
        int random = Random.Range(min, max);
        if (random == except || random == except2)
        {
            random = 9;
        }

        return random;
    }

    // Set new enemies id 
    //ID  0  1  2  3  4  5  6  7  8  9  10 11 12 13 14 15 16 17 18 19
    //tier1 1  2  4  2  4  5  3  4  5  4  6  7  5  4  5  6  8  7  5  1
    private void SetNewWaveMonsters()
    {

        // Each call buys at most one monster and is repeated by delayed coroutines until the
        // budget is spent.
        if (createSpawnMonsterList)
        {
            int cost = 0;
            int monsterId = 0;

            if (tier1)
            {
                // Tier 1 picks ids 0 to 4; ids 0 and 1 are swapped for the bonus id 19 half the
                // time.
                monsterId = Random.Range(0, 5);

                if ((monsterId == 0) || (monsterId == 1))
                {
                    //tier 1 plus bonus monster
                    int random = Random.Range(0, 2);

                    if (random == 0)
                    {
                        // bonus monster
                        monsterId = 19;
                    }
                }
                cost = monsterSpawnCost[monsterId];
            }
            else if (tier2)
            {
                // Tier 2 picks ids 3 to 9.
                monsterId = Random.Range(3, 10);
                cost = monsterSpawnCost[monsterId];
            }
            else if (tier3)
            {
                // Tier 3 picks ids 8 to 19 and tier 4 picks ids 0 to 19, with boss ids 14 and 15
                // turned into 9, so bosses enter only when the list closes.
                monsterId = RandomExcept(8, 20, 14, 15);
                cost = monsterSpawnCost[monsterId];
            }
            else if (tier4)
            {
                monsterId = RandomExcept(0, 20, 14, 15);
                cost = monsterSpawnCost[monsterId];
                //tier4 weak
            }

            // A monster too expensive for the remaining budget is skipped, and the next call rolls
            // again; a zero budget always passes so the list can close. For example, in tier 1
            // with budget 3, id 1 (cost 2) leaves 1, id 2 (cost 4) is skipped, and id 0 (cost 1)
            // leaves 0, which is below 1 and closes the list.
            if ((spawnPoins >= cost) || (spawnPoins == 0))
            {
                // tworzymy nowy dodatek fali
                if (spawnPoins != 0)
                {
                    actualWaveEnemysId.Add(monsterId);
                }

                spawnPoins -= cost;

                // Cycle positions 9 and 19 get boss 14, position 29 gets boss 15, and past wave
                // 150 every fifth wave gets 15.
                if (spawnPoins < tierLowestMonsterCost)
                {
                    if ((actualWave == 9) || (actualWave == 19))
                    {
                        actualWaveEnemysId.Add(14);
                    }
                    else if (actualWave == 29)
                    {
                        actualWaveEnemysId.Add(15);
                    }
                    else if (waveNumber > 150 && waveNumber % 5 == 0)
                    {
                        actualWaveEnemysId.Add(15);
                    }
                    // Closing the list stops further purchases and adds the list's length to the
                    // live count, so Update stops calling NextWave. It also arms spawning from
                    // entry 0.
                    createSpawnMonsterList = false;
                    PlayerData.EnemysNumber += actualWaveEnemysId.Count;
                    start = false;
                    newWaveStats = true;
                    spawnNewMonsters = true;
                    newSpawn = true;
                    waveSpawns = 0;
                }
            }
        }
    }

    // Spawning
    private IEnumerator SpawnMonsterAfterTime(int seconds, int enemyIndex)
    {
        newSpawn = false;
        yield return new WaitForSeconds(seconds);

        // Routes each id to the spawner for its kind. Ids 14 and 15 match no branch, so their
        // entry only advances the index, and the boss appears in the block after the last entry.
        if ((enemyIndex == 0) || (enemyIndex == 1) || (enemyIndex == 9) || (enemyIndex == 17))
        {
            Instantiate(enemies[enemyIndex], smallSpawner.transform.position, smallSpawner.transform.rotation);
        }
        else if ((enemyIndex == 2) || (enemyIndex == 3) || (enemyIndex == 10) || (enemyIndex == 18))
        {
            Instantiate(enemies[enemyIndex], antSpawner.transform.position, antSpawner.transform.rotation);
        }
        else if ((enemyIndex == 4) || (enemyIndex == 6) || (enemyIndex == 11))
        {
            Instantiate(enemies[enemyIndex], flyingSpawner.transform.position, flyingSpawner.transform.rotation);
        }
        else if (enemyIndex == 5)
        {
            Instantiate(enemies[enemyIndex], tripodSpawner1.transform.position, tripodSpawner1.transform.rotation);
        }
        else if ((enemyIndex == 7) || (enemyIndex == 12))
        {
            Instantiate(enemies[enemyIndex], tripodSpawner2.transform.position, tripodSpawner2.transform.rotation);
        }
        else if ((enemyIndex == 8) || (enemyIndex == 13) || (enemyIndex == 16))
        {
            Instantiate(enemies[enemyIndex], execSpawner.transform.position, execSpawner.transform.rotation);
        }

        // 20% szans na bonus
        else if (enemyIndex == 19)
        {
            // The bonus monster appears at a random x offset from -30 to 29 from AppearSpawner.
            Instantiate(enemies[enemyIndex], appearSpawner.transform.position + new Vector3(Random.Range(-30,30),0,0), appearSpawner.transform.rotation);
        }
        waveSpawns += 1;

        newSpawn = true;

        // Up to wave 150, after a further wait, cycle positions 9 and 19 get boss 14 at
        // Boss1Spawner and position 29 gets boss 15 at Boss2Spawner; past 150, every fifth wave
        // gets boss 15 at this object's position.
        if (waveSpawns == actualWaveEnemysId.Count)
        {
            spawnNewMonsters = false;
            
            if (waveNumber <= 150)
            {
                if ((actualWave == 9) || (actualWave == 19))
                {
                    yield return new WaitForSeconds(seconds);
                    Instantiate(enemies[14], boss1Spawner.transform.position, boss1Spawner.transform.rotation);
                }
                else if (actualWave == 29)
                {
                    yield return new WaitForSeconds(seconds);
                    Instantiate(enemies[15], boss2Spawner.transform.position, boss2Spawner.transform.rotation);
                }
            }
            else if (waveNumber % 5 == 0)
            {
                Instantiate(enemies[15], transform.position, transform.rotation);
            }
        }       
    }

    /// <summary>
    /// On each call only the first NewWaveStats of a wave acts; every call queues one more delayed
    /// purchase.
    /// </summary>
    private void NextWave()
    {
        NewWaveStats();
        createSpawnMonsterList = true;
        StartCoroutine(SetNewWaveMonstersAfterTime());
        if(waveNumber == 50)
        {
            Achievements.SetAchievementByName(AchievementName.Endless);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ENDLESS_ACHIEVEMENT_ID");
        }
    }

    private void NewWaveStats()
    {
        if (newWaveStats)
        {
        // Order matters: CheckTierChange may reset actualWave from 30 to 0 before it indexes the
        // budget table, keeping the index within 0 to 29.
        actualWave += 1;
        CheckPerfectWave();
        CheckTierChange();
        spawnPoins = spawnsPointsInWave[actualWave];
        actualWaveEnemysId.Clear();
        newWaveStats = false;

        TowerScript.waves += 1;
        waveNumber += 1;
        }
    }

    private IEnumerator SetNewWaveMonstersAfterTime()
    {
        yield return new WaitForSeconds(3);
        SetNewWaveMonsters();
    }

    /// <summary>
    /// Adds 20 points when the tower ends the wave at full health and 10 when hits reach shots;
    /// each bonus refreshes the Score text and shows a three-second message.
    /// </summary>
    private void CheckPerfectWave()
    {
        if (TowerScript.TowerHP >= TowerScript.TowerMaxHP)
        {
            TowerScript.points += 20;
            GameObject.Find("Score").GetComponent<Text>().text = "Score: " + TowerScript.points.ToString();
            StartCoroutine(SetPerfectWaveText());
        }

        CalculateAcuracy();

        if (accuracy >= 100)
        {
            TowerScript.points += 10;
            GameObject.Find("Score").GetComponent<Text>().text = "Score: " + TowerScript.points.ToString();
            StartCoroutine(Set100AccuracyText());
            if(accuracy > 100)
            {
                accuracy = 100;
            }
        }
    }

    private void CalculateAcuracy()
    {
        // Hits as a percentage of shots over the whole run; for example, 45 hits from 50 shots
        // gives 90.
        accuracy = ((float)PlayerData.hittedEnemys / (float)PlayerData.Shots) * 100.0f;
    }

    private IEnumerator SetPerfectWaveText()
    {
        GameObject.Find("PerfectWave").GetComponent<Text>().text = "PERFECT WAVE: +20 POINTS!";
        yield return new WaitForSeconds(3);
        GameObject.Find("PerfectWave").GetComponent<Text>().text = string.Empty;    
    }

    private IEnumerator Set100AccuracyText()
    {
        GameObject.Find("100Accuracy").GetComponent<Text>().text = "100% ACCURACY: +10 POINTS";
        yield return new WaitForSeconds(3);
        GameObject.Find("100Accuracy").GetComponent<Text>().text = string.Empty;    
    }

    private void CheckTierChange()
    {
        // End of Tier Stats information
        if (actualWave % 30 == 0)
        {
            Wave30Summary();
            actualWave = 0;
            actualBkgId = Random.Range(1, 4);
        }

        if (waveNumber == 50)
        {
            Achievements.SetAchievementByName(AchievementName.Endless);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ENDLESS_ACHIEVEMENT_ID");
        }

        // Up to wave 150 the tier follows the cycle position (0–9 tier 1, 10–19 tier 2, 20–29 tier
        // 3); later waves use tier 4 with cheapest cost 1.
        if (waveNumber <= 150)
        {
            if (actualWave <= 9)
            {
                tier1 = true;
                tierLowestMonsterCost = 1;
            }
            else if ((actualWave > 9) && (actualWave <= 19))
            {
                tier1 = false;
                tier2 = true;
                tierLowestMonsterCost = 2;
            }
            else if ((actualWave > 19) && (actualWave <= 29))
            {
                tier2 = false;
                tier3 = true;
                tierLowestMonsterCost = 4;
            }
        }
        else
        {
            tier1 = false;
            tier3 = false;
            tier4 = true;
            tierLowestMonsterCost = 1;
        }

        // The background advances one step at cycle positions 9, 19 and 29, the boss waves.
        if (((actualWave == 9) || (actualWave == 19) || (actualWave == 29)) || ((actualWave == 39) || (actualWave == 49)) || (actualWave == 59))
        {
            actualBkgId += 1;
            GameObject.Find("BackGround").GetComponent<Renderer>().material = backgrounds[actualBkgId];
        }
    }

    private void Wave30Summary()
    {
        // A timeScale of 0 stops scaled time, so WaitForSeconds in running coroutines waits until
        // a menu button restores it.
        Time.timeScale = 0f;
        menuAfterEnd.SetActive(true);
        endlessSummary = true;
        CalculateAcuracy();
        GameObject.Find("Koniec").GetComponent<Text>().text = "Endless Summary:";
        GameObject.Find("ScoreEnd").GetComponent<Text>().text = "Score: " + TowerScript.points;
        GameObject.Find("WavesEnd").GetComponent<Text>().text = "Waves Completed: " + waveNumber;
        GameObject.Find("Accuracy").GetComponent<Text>().text = "Accuracy: " + accuracy.ToString("F1") + "%";
        GameObject.Find("TowerHPEnd").GetComponent<Text>().text = "Actual tower HP: " + TowerScript.TowerHP.ToString("F0") + " / " + TowerScript.TowerMaxHP.ToString();
    }

    /// <summary>
    /// Resumes the run if the tower still has health; otherwise it reloads the current scene, which
    /// restarts endless mode from Start.
    /// </summary>
    public void Nex30Waves()
    {
        if (TowerScript.TowerHP > 0)
        {
            actualWave = 0;
            endlessSummary = false;
            menuAfterEnd.SetActive(false);
            Time.timeScale = 1f;
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
