/*
 * Spawns up to 20 predefined waves whose enemy ids come from comma-separated Inspector strings.
 * Start splits each string into a per-wave array, turns empty strings into empty waves and adds
 * the total to PlayerData.EnemysNumber. Each frame, CheckEndWave moves to the next wave once the
 * kill counter equals the wave's size. While the current wave still has enemies to place, Spawn
 * starts one timed NextSpawnAfterTime coroutine at a time, which instantiates the next id at its
 * spawner.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EnemyWavesSystem : MonoBehaviour
{
    /// <summary>
    /// Kills in the current wave; reset to 0 here when a wave ends.
    /// </summary>
    public static int enemysKillesInThisWave;
    public GameObject[] enemies;
    /// <summary>
    /// Enemy ids for wave 0 as comma-separated integers; for example, "0,0,3" gives three enemies,
    /// and an empty string gives an empty wave.
    /// </summary>
    public string monstersIds0;
    public string monstersIds1;
    public string monstersIds2;
    public string monstersIds3;
    public string monstersIds4;
    public string monstersIds5;
    public string monstersIds6;
    public string monstersIds7;
    public string monstersIds8;
    public string monstersIds9;
    public string monstersIds10;
    public string monstersIds11;
    public string monstersIds12;
    public string monstersIds13;
    public string monstersIds14;
    public string monstersIds15;
    public string monstersIds16;
    public string monstersIds17;
    public string monstersIds18;
    public string monstersIds19;
    /// <summary>
    /// Enemies not yet spawned across all waves; Spawn starts nothing once it reaches 0.
    /// </summary>
    private int spawnsNumber;
    private List<string[]> monstersArrays;
    private int waveNumber;
    private int wavesNumber;
    private int actualWaveMonstersNumber;
    /// <summary>
    /// Enemies still to place in the current wave; at 0, spawning pauses until the next wave.
    /// </summary>
    private int monstersLeftToSpawnInThisWave;
    /// <summary>
    /// Position of the next id within the current wave's array.
    /// </summary>
    private int actualEnemyNumber;
    private int maxNextWaves;
    private string[] monstersIdsArray0;
    private string[] monstersIdsArray1;
    private string[] monstersIdsArray2;
    private string[] monstersIdsArray3;
    private string[] monstersIdsArray4;
    private string[] monstersIdsArray5;
    private string[] monstersIdsArray6;
    private string[] monstersIdsArray7;
    private string[] monstersIdsArray8;
    private string[] monstersIdsArray9;
    private string[] monstersIdsArray10;
    private string[] monstersIdsArray11;
    private string[] monstersIdsArray12;
    private string[] monstersIdsArray13;
    private string[] monstersIdsArray14;
    private string[] monstersIdsArray15;
    private string[] monstersIdsArray16;
    private string[] monstersIdsArray17;
    private string[] monstersIdsArray18;
    private string[] monstersIdsArray19;
    private GameObject execSpawner;
    private GameObject antSpawner;
    private GameObject smallSpawner;
    private GameObject tripodSpawner1;
    private GameObject tripodSpawner2;
    private GameObject flyingSpawner;
    private GameObject boss1Spawner;
    private GameObject boss2Spawner;
    private float accuracy;
    public float spawnTime = 1.0f;
    public float spawnDelay = 2.0f;
    private char[] splitchar = { ',' };
    /// <summary>
    /// True while the current wave still has enemies to place.
    /// </summary>
    private bool nextWave = true;
    /// <summary>
    /// Cleared while a spawn coroutine waits, so only one runs at a time.
    /// </summary>
    private bool nextSpawn = true;

    // Use this for initialization
    private void Start()
    {
        // The list is first filled with the twenty unassigned array fields so that slots 0 to 19
        // exist; each slot is then replaced by its split string.
        monstersArrays = new List<string[]>();
        monstersArrays.Add(monstersIdsArray0);
        monstersArrays.Add(monstersIdsArray1);
        monstersArrays.Add(monstersIdsArray2);
        monstersArrays.Add(monstersIdsArray3);
        monstersArrays.Add(monstersIdsArray4);
        monstersArrays.Add(monstersIdsArray5);
        monstersArrays.Add(monstersIdsArray6);
        monstersArrays.Add(monstersIdsArray7);
        monstersArrays.Add(monstersIdsArray8);
        monstersArrays.Add(monstersIdsArray9);
        monstersArrays.Add(monstersIdsArray10);
        monstersArrays.Add(monstersIdsArray11);
        monstersArrays.Add(monstersIdsArray12);
        monstersArrays.Add(monstersIdsArray13);
        monstersArrays.Add(monstersIdsArray14);
        monstersArrays.Add(monstersIdsArray15);
        monstersArrays.Add(monstersIdsArray16);
        monstersArrays.Add(monstersIdsArray17);
        monstersArrays.Add(monstersIdsArray18);
        monstersArrays.Add(monstersIdsArray19);

        monstersArrays[0] = monstersIds0.Split(splitchar);
        monstersArrays[1] = monstersIds1.Split(splitchar);
        monstersArrays[2] = monstersIds2.Split(splitchar);
        monstersArrays[3] = monstersIds3.Split(splitchar);
        monstersArrays[4] = monstersIds4.Split(splitchar);
        monstersArrays[5] = monstersIds5.Split(splitchar);
        monstersArrays[6] = monstersIds6.Split(splitchar);
        monstersArrays[7] = monstersIds7.Split(splitchar);
        monstersArrays[8] = monstersIds8.Split(splitchar);
        monstersArrays[9] = monstersIds9.Split(splitchar);
        monstersArrays[10] = monstersIds10.Split(splitchar);
        monstersArrays[11] = monstersIds11.Split(splitchar);
        monstersArrays[12] = monstersIds12.Split(splitchar);
        monstersArrays[13] = monstersIds13.Split(splitchar);
        monstersArrays[14] = monstersIds14.Split(splitchar);
        monstersArrays[15] = monstersIds15.Split(splitchar);
        monstersArrays[16] = monstersIds16.Split(splitchar);
        monstersArrays[17] = monstersIds17.Split(splitchar);
        monstersArrays[18] = monstersIds18.Split(splitchar);
        monstersArrays[19] = monstersIds19.Split(splitchar);

        PlayerData.EnemysNumber = 0;

        for (int i = 0; i < 20; i++)
        {
            // Splitting an empty string yields one empty element, so such a wave becomes a
            // zero-length array and adds nothing to spawnsNumber.
            if (monstersArrays[i][0] != string.Empty)
            {
                spawnsNumber += monstersArrays[i].Length;              
            }
            else
            {
                monstersArrays[i] = new string[0];
            }
        }
        monstersLeftToSpawnInThisWave = monstersArrays[0].Length;
        PlayerData.EnemysNumber += spawnsNumber;

        execSpawner = GameObject.Find("ExecSpawner");
        antSpawner = GameObject.Find("AntSpawner");
        smallSpawner = GameObject.Find("SmallSpawner");
        tripodSpawner1 = GameObject.Find("Tripod1Spawner");
        tripodSpawner2 = GameObject.Find("Tripod2Spawner");
        flyingSpawner = GameObject.Find("FlyingMonsterSpawner");
        boss1Spawner = GameObject.Find("Boss1Spawner");
        boss2Spawner = GameObject.Find("Boss2Spawner");
        enemysKillesInThisWave = 0;
    }

    // Update is called once per frame
    private void Update()
    {
        // Checking the wave end first lets a newly opened wave start spawning in the same frame.
        CheckEndWave();

        if (nextWave)
        {
            Spawn();
        }
    }

    private void CheckEndWave()
    {
        maxNextWaves = TowerScript.publicMaxNewWaves;
        actualWaveMonstersNumber = monstersArrays[waveNumber].Length;

        // Advancing is blocked while waveNumber equals TowerScript.publicMaxNewWaves. A
        // zero-length wave matches with no kills and is passed at once. Each finished wave resets
        // the kill counter and lowers TowerScript.waves by one.
        if ((enemysKillesInThisWave == actualWaveMonstersNumber) && (maxNextWaves != waveNumber))
        {
            nextWave = true;
            enemysKillesInThisWave = 0;
            waveNumber += 1;
            TowerScript.waves -= 1;
            monstersLeftToSpawnInThisWave = monstersArrays[waveNumber].Length;
        }
    }

    /// <summary>
    /// Gives 20 points when the tower is at full health and 30 when hits reach shots; each bonus
    /// updates the Score text and shows a three-second message.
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
            TowerScript.points += 30;
            GameObject.Find("Score").GetComponent<Text>().text = "Score: " + TowerScript.points.ToString();
            StartCoroutine(Set100AccuracyText());
        }
    }

    private void CalculateAcuracy()
    {
        // Hits over shots as a percentage; for example, 30 hits from 40 shots gives 75.
        accuracy = ((float)PlayerData.hittedEnemys / (float)PlayerData.Shots) * 100.0f;
    }

    private IEnumerator SetPerfectWaveText()
    {
        GameObject.Find("PerfectWave").GetComponent<Text>().text = "PERFECT WAVE +20 POINTS!";
        yield return new WaitForSeconds(3);
        GameObject.Find("PerfectWave").GetComponent<Text>().text = string.Empty;    
    }

    private IEnumerator Set100AccuracyText()
    {
        GameObject.Find("100Accuracy").GetComponent<Text>().text = "100% ACCURACY +30 POINTS";
        yield return new WaitForSeconds(3);
        GameObject.Find("100Accuracy").GetComponent<Text>().text = string.Empty;    
    }

    private void Spawn()
    {
        // Adds 0.1 to 1.8 seconds of jitter to each spawn gap.
        float timeRandomElement = Random.Range(0.1f, 1.8f);

        if (spawnsNumber > 0)
        {
            // In the first wave each enemy waits spawnDelay plus jitter; later waves use spawnTime
            // plus jitter.
            if (waveNumber == 0)
            {
                if (nextSpawn)
                {
                    StartCoroutine(NextSpawnAfterTime(spawnDelay + timeRandomElement));
                }
            }
            else
            {
                if (nextSpawn)
                {
                    StartCoroutine(NextSpawnAfterTime(spawnTime + timeRandomElement));
                }
            }
        }
        
    }

    private IEnumerator NextSpawnAfterTime(float seconds)
    {
        nextSpawn = false;
        yield return new WaitForSeconds(seconds);


        // int.Parse throws on an entry that is not an integer, so an id string may hold only
        // numbers, commas and surrounding spaces.
        int enemyIndex = int.Parse(monstersArrays[waveNumber][actualEnemyNumber]);

        // Routes each id to the spawner for its kind; an id with no branch, such as 19, spawns
        // nothing but is still counted.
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
        else if (enemyIndex == 14)
        {
            Instantiate(enemies[enemyIndex], boss1Spawner.transform.position, boss1Spawner.transform.rotation);
        }
        else if (enemyIndex == 15)
        {
            Instantiate(enemies[enemyIndex], boss2Spawner.transform.position, boss2Spawner.transform.rotation);
        }
        // The counters move even when nothing was instantiated. When the wave's last enemy is
        // placed, the index resets and spawning stops until CheckEndWave opens the next wave.
        spawnsNumber -= 1;
        monstersLeftToSpawnInThisWave -= 1;
        actualEnemyNumber += 1;
        if (monstersLeftToSpawnInThisWave == 0)
        {
            actualEnemyNumber = 0;
            nextWave = false;
        }
        nextSpawn = true;
    }

    /// <summary>
    /// Instantiates id 14 at Boss1Spawner.
    /// </summary>
    private void BossSceneSystem()
    {
        Instantiate(enemies[14], boss1Spawner.transform.position, boss1Spawner.transform.rotation);
    }
}
