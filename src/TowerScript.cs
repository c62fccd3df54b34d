/*
 * Runs one battle from the tower's side. Start resets the run counters, sets the tower's maximum
 * HP from the equipped tower type and fills the health slider. Update then heals through the
 * Repair Crew skill, swaps between the normal and damaged sprite, fires the tower type's area
 * effect and checks for the end of the battle. Win and Lost each freeze time, fill the end menu,
 * write results into PlayerData and save them, and endShowed keeps either from running twice. Many
 * fields are static so other scripts can read or change the tower's HP, gold, score and wave count
 * during the battle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TowerScript : MonoBehaviour 
{
    public GameObject menuAfterEnd;
    public Text koniec;
    /// <summary>
    /// Gold earned in this battle; Start zeroes it and Win or Lost adds it to
    /// PlayerData.myActualGold.
    /// </summary>
    public static int coins;
    /// <summary>
    /// Endless-mode score; Lost submits it to the leaderboard of the loaded scene and stores it in
    /// PlayerData.endlessPoints.
    /// </summary>
    public static int points;
    /// <summary>
    /// Set to true by Win and Lost, and back to false by Start.
    /// </summary>
    public static bool gameIsStoped;
    /// <summary>
    /// Wave counter shown every frame as "Waves: n"; Start sets it to maxNewWaves.
    /// </summary>
    public static int waves;
    public int maxNewWaves; // maksymalna liczba dodatkowych fal
    public static int publicMaxNewWaves = 0;
    public static int maxTowerHP;   //Maksymalna ilość HP wieży.
    public int attackDamage = 5;    //Obrażenia zwykłego ataku.
    public GameObject tower;
    /// <summary>
    /// Holds the last roll of CrystalTowerEffect, 1 to 3, which picks the fire, ice or poison
    /// animation.
    /// </summary>
    public static int towerAnimationNumber;
    /// <summary>
    /// Radius, and below it the delay in seconds, handed to the black or crystal tower effect every
    /// frame.
    /// </summary>
    public float towerSpecialEffectRange;
    public float towerSpecialEffectDelay;
    public GameObject towerPoisonEffect;
    public GameObject towerFireEffect;
    public GameObject towerIceEffect;
    //HealthBar
    public Slider healthBarSlider;
    /// <summary>
    /// Static handle to the same slider as healthBarSlider, assigned in Start, so it can be set
    /// without a reference to this script.
    /// </summary>
    public static Slider healtSize;
    /// <summary>
    /// Nazwa tekstury z sukcesem.
    /// </summary>
    private string goodTowerTextureName;
    /// <summary>
    /// Tekstura i osprajt wieży.
    /// </summary>
    private SpriteRenderer towerTexture;
    /// <summary>
    /// True jeśli gracz przegrał.
    /// </summary>
    private bool gameLost;
    /// <summary>
    /// True jeśli gracz wygrał.
    /// </summary>
    private bool gameWin;
    /// <summary>
    /// Counts up in Update and is zeroed once it reaches one second after the tower has been hit;
    /// Win and Lost overwrite it with the time since the level loaded for the end screen.
    /// </summary>
    private float time;
    private float accuracy; //dokładność strzelania
    private bool endShowed;
    private float attackSpeed;  //szybkość ataku domyślna 1xtime
    private bool towerIsAttacked;
    /// <summary>
    /// Exactly one of these two flags is true at a time, starting with the normal sprite, so each
    /// sprite swap loads from Resources only once per change.
    /// </summary>
    private bool goodTowerSpriteSet = true;
    private bool damagedTowerSpriteSet = false;
    private bool gamePaused;
    /// <summary>
    /// Klasa zarządzająca skillami gracza.
    /// </summary>
    private PlayerSkills playerSkills;
    /// <summary>
    /// Aktualne ogólne zdrowie wieży.
    /// </summary>
    private static float towerHP;
    /// <summary>
    /// Czas do następnej naprawy jeśli gracz ma ten skill.
    /// </summary>
    private float repairTime;
    /// <summary>
    /// Czas do ponownego zatrucia wszystkich wrogów. Stosowane jeśli gracz ma czarną wieżę.
    /// </summary>
    private float blackTowerEffectTime;
    /// <summary>
    /// Czas do ponownego rzutu kostką gdzie efektem będzie trucizna, ogień i gdzie lód. Stosowane jeśli gracz ma krystaliczną wieżę.
    /// </summary>
    private float crystalTowerEffectTime;

    /// <summary>
    /// Pauzuje grę.
    /// </summary>
    public void PauseGame()
    {
        //Jeśli gra nie jest spauzowana to spauzuj.
        if (!gamePaused)
        {
            // With timeScale at 0, Time.deltaTime is 0, so the repair timer, the tower effect
            // timers and the two-second effect animations all stand still until the next call
            // resumes them.
            GameObject.Find("Button").GetComponent<Button>().interactable = false;
            Time.timeScale = 0;
            gamePaused = true;           
        }
        else //Jeśli jest spauzowana, to wznów.
        {
            GameObject.Find("Button").GetComponent<Button>().interactable = true;
            Time.timeScale = 1;
            gamePaused = false;
        }
    }

    /// <summary>
    /// The setter clamps negative values to 0; code in this class that writes towerHP directly,
    /// such as the repair heal, does not pass through it.
    /// </summary>
    public static float TowerHP
    {
        get { return towerHP; }
        set
        {
            towerHP = value;
            if (towerHP < 0)
                towerHP = 0;
        }
    }
    public static int TowerMaxHP
    {
        get { return maxTowerHP; }
        set { maxTowerHP = value; }
    }

    //Wykrywane przy kolizji z innym colliderem.
    void OnCollisionEnter2D(Collision2D other)
    {
        //Jeśli kolizja była z potworem.
        if (other.gameObject.tag == "Monster")
        {
            // Any collision with an object tagged Monster marks the tower as attacked; the flag
            // then stays set for the rest of the battle.
            TowerIsAttacked();
        }
    }
    private void TowerIsAttacked()
    {
        towerIsAttacked = true;
    }

    private float AttackSpeed
    {
        get { return attackSpeed; }
        set { attackSpeed = value; }
    }

    private int AttackDamage
    {
        get { return attackDamage; }
        set { attackDamage = value; }
    }

    /// <summary>
    /// Ustawia maksymalne ilość HP wieży.
    /// </summary>
    /// <param name="towerType">Typ wieży gracza.</param>
    private void SetMaxTowerHP(TowerType towerType)
    {
        // Tower types not listed here leave maxTowerHP as it was; as the field is static, that is
        // the value from an earlier battle, or 0 if none set it.
        switch (towerType)
        {
            case TowerType.None: { maxTowerHP = 30; break; }
            case TowerType.BlackTower: { maxTowerHP = 100; break; }
            case TowerType.CrystalTower: { maxTowerHP = 150; break; }
            case TowerType.HeavyStoneTower: { maxTowerHP = 80; break; }
            case TowerType.HeavyWoodenTower: { maxTowerHP = 40; break; }
            case TowerType.LightStoneTower: { maxTowerHP = 60; break; }
            case TowerType.LightWoodenTower: { maxTowerHP = 30; break; }
            case TowerType.SolidWoodenTower: { maxTowerHP = 50; break; }
        }

    }

    // Use this for initialization
    void Start()
    {
        // Start resets the shared battle state, since the static fields keep their values from the
        // previous battle or scene.
        PlayerData.pauseIsOn = false;
        coins = 0;
        points = 0;
        //koniec gry
        EndlessMode.endlessSummary = false;
        towerTexture = tower.GetComponent<SpriteRenderer>();
        // The sprite assigned in the scene is taken as the undamaged look; its name is also the
        // base of the DAMAGED sprite path.
        goodTowerTextureName = towerTexture.sprite.name;
        Debug.Log("Tower Sprite name: " + towerTexture.sprite.name);
        playerSkills = new PlayerSkills();
        gameIsStoped = false;
        
        //Ustawienie maksymalnej liczby HP wieży.
        SetMaxTowerHP(PlayerData.myActualTower);
        TowerMaxHP = maxTowerHP;

        GameObject.Find("Gold").GetComponent<Text>().text = "Gold: " + coins;
        GameObject.Find("Score").GetComponent<Text>().text = "Score: 0";
        healtSize = healthBarSlider;

        // timeScale is restored to 1 because Win, Lost and PauseGame set it to 0, and that value
        // carries over a scene load.
        Time.timeScale = 1;
        // HP starts full, and the slider's range gets the same maximum so its value can hold the
        // HP directly.
        towerHP = maxTowerHP;
        healthBarSlider.maxValue = maxTowerHP;
        healthBarSlider.value = maxTowerHP;
        gameWin = false;
        gameLost = false;
        publicMaxNewWaves = maxNewWaves;
        waves = maxNewWaves;
        //Sprawdź czy dźwięk gry jest wyłączony.
        MuteCheck();
    }
    /// <summary>
    /// Sprawdza czy dźwięk jest wyłączony.
    /// </summary>
    private void MuteCheck()
    {
        // The mute checkmark image is shown and all audio paused when PlayerData.audioIsMuted is
        // set, and both are undone otherwise.
        GameObject muteImage = GameObject.Find("Checkmark");
        if (PlayerData.audioIsMuted)
        {
            muteImage.GetComponent<Image>().enabled = true;
            AudioListener.pause = true;
        }
        else
        {
            muteImage.GetComponent<Image>().enabled = false;
            AudioListener.pause = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        //Naprawa wież jeśli gracz to ma.
        RepairCrew();
        // The wave text is looked up by name and rewritten every frame.
        GameObject.Find("Wave").GetComponent<Text>().text = "Waves: " + waves;
        time += Time.deltaTime;
        //jeżeli zbombardowanie wieży
        if (towerIsAttacked && time >= 1)
        {
            time = 0;
        }

        // Example: with a maximum of 100 HP the normal sprite shows from 40 HP up and the damaged
        // one below 40; the flags make the repeated calls each frame do nothing until the state
        // changes.
        if (towerHP >= (maxTowerHP * 0.4))
        {
            SetGoodTowerTexture();
        }

        //Jeśli HP spadnie nam poniżej 40% to zmienimy texturę wieży.
        if (towerHP < (maxTowerHP * 0.4))
        {
            SetDamagedTowerTexture();
        }

        //wygrana
        if (PlayerData.EnemysNumber == 0 && !gameLost && !endShowed && !EndlessMode.isEndlessMode)
        {
            // Win needs no enemies left, no loss, no end screen yet and a mode other than endless;
            // on levels 22 and 24 the boss must also be dead.
            if (PlayerData.ActualSelectedLevel == 22 || PlayerData.ActualSelectedLevel == 24)
            {
                if (HealthScript.bossIsDead)
                {
                    Win();
                }
            }
            else
            {
                Win();
            }
        }
        //przegrana
        if (healthBarSlider.value <= 0 && !gameWin && !endShowed)
        {
            // The loss test reads the slider, which the lines below set from towerHP, so a drop to
            // 0 ends the battle on the next frame; in endless mode this is the only ending this
            // class has.
            Lost();
        }
            // healtSize and healthBarSlider are the same slider, so this copies towerHP into it
            // every frame, also after the end screen is shown.
            healtSize.value = towerHP;
            healthBarSlider.value = healtSize.value;

            //Efekty specjalne wież.
            TowerSpecialEffect(towerSpecialEffectRange, towerSpecialEffectDelay);

            //zatrzymanie czasu
            if (gameWin || gameLost)
            {
                // After either ending the pause button stays disabled, so PauseGame cannot set
                // timeScale back to 1.
                GameObject.Find("Button").GetComponent<Button>().interactable = false;
            }
    }
    private void SetDamagedTowerTexture()
    {
        if (!damagedTowerSpriteSet)
        {
            // The current sprite's name is stored before the swap so SetGoodTowerTexture can load
            // it back; e.g. a sprite named X is replaced by Towers/XDAMAGED.
            goodTowerTextureName = towerTexture.sprite.name;
            towerTexture.sprite = Resources.Load("Towers/" + goodTowerTextureName + "DAMAGED", typeof(Sprite)) as Sprite;
            damagedTowerSpriteSet = true;
            goodTowerSpriteSet = false;
        }
    }
    private void SetGoodTowerTexture()
    {
        if (!goodTowerSpriteSet)
        {
            towerTexture.sprite = Resources.Load("Towers/" + goodTowerTextureName, typeof(Sprite)) as Sprite;
            damagedTowerSpriteSet = false;
            goodTowerSpriteSet = true;
        }
    }
    private void Win()
    {
        // Time is frozen and the end menu shown before the result texts are found by name, and
        // GameObject.Find only finds active objects, so those texts must sit inside menuAfterEnd.
        Time.timeScale = 0;
        menuAfterEnd.SetActive(true);
        gameIsStoped = true;
        gameWin = true;
        time = Time.timeSinceLevelLoad;
        koniec.GetComponent<Text>().text = "You Won !!!";
        GameObject.Find("Time").GetComponent<Text>().text = "Time: " + time.ToString("F1") + " s";
        GameObject.Find("Killed").GetComponent<Text>().text = "Killed: " + PlayerData.EnemysKilled.ToString();
        GameObject.Find("Accuracy").GetComponent<Text>().text = "Accuracy " + CalculateAccuracy().ToString("F1") + "%";
        GameObject.Find("Coins").GetComponent<Text>().text = coins + " coins gained";

        // A perfect win needs towerHP to equal the maximum exactly, i.e. no HP lost, or any loss
        // fully repaired.
        if (maxTowerHP == towerHP)
        {
            GameObject.Find("Perfect").GetComponent<Text>().text = "PERFECT!";
            // Each achievement is recorded locally through Achievements and unlocked on the game
            // service through GooglePlayManager.
            Achievements.SetAchievementByName(AchievementName.Perfection);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_PERFECTION");
        }
        else
            GameObject.Find("Perfect").GetComponent<Text>().text = "Your tower was damaged";

        if (PlayerData.ActualSelectedLevel == 28 && PlayerData.levelDifficulty == GameDifficulty.Hard)
        {
            Achievements.SetAchievementByName(AchievementName.Infiltrator);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_INFILTRATOR");
        }

        // Eagle's Eye needs accuracy of exactly 100, i.e. hits at least equal to shots, since
        // CalculateAccuracy caps at 100.
        if (CalculateAccuracy() == 100)
        {
            Achievements.SetAchievementByName(AchievementName.EaglesEye);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_EAGLES_EYE");
        }

        // Level 24 always grants No More Monsters, and Wood For The Win too when the tower is the
        // light wooden one.
        if (PlayerData.ActualSelectedLevel == 24)
        {
            Achievements.SetAchievementByName(AchievementName.NoMoreMonsters);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_NO_MORE_MONSTERS");

            if (PlayerData.myActualTower == TowerType.LightWoodenTower)
            {
                Achievements.SetAchievementByName(AchievementName.WoodForTheWin);
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_WOOD_FOR_THE_WIN");
            }
        }

        if (PlayerData.ActualSelectedLevel == 25)
        {
            Achievements.SetAchievementByName(AchievementName.ItsNotOverYet);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_ITS_NOT_OVER_YET");
        }

        if (PlayerData.ActualSelectedLevel == 30)
        {
            bool youCallThatHard = true;
            // Levels 1 to 30 in LevelToDifficulty must all be Hard, and the first other entry
            // stops the scan; level 30's entry is updated only further down, so this win counts
            // only if level 30 was already stored as Hard.
            for (int i = 1; i <= 30; i++)
            {
                if (PlayerData.LevelToDifficulty[i] != GameDifficulty.Hard)
                {
                    youCallThatHard = false;
                    break;
                }
            }
            if (youCallThatHard)
            {
                Achievements.SetAchievementByName(AchievementName.YouCallThatHard);
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_YOU_CALL_THAT_HARD");
            }
        }

        // Stores the difficulty of this win only if it ranks above the stored one, so a later
        // easier clear never lowers the record.
        if (PlayerData.LevelToDifficulty[PlayerData.ActualSelectedLevel] < PlayerData.levelDifficulty)
        {
            PlayerData.LevelToDifficulty[PlayerData.ActualSelectedLevel] = PlayerData.levelDifficulty;
        }

        //Jeśli uzyskaliśmy perfekt ustaw to na true.
        if (maxTowerHP == towerHP)
            PlayerData.PerfectToLevel[PlayerData.ActualSelectedLevel] = true;   
        else if (!PlayerData.PerfectToLevel[PlayerData.ActualSelectedLevel])
            PlayerData.PerfectToLevel[PlayerData.ActualSelectedLevel] = false;

        // Poziom gracza jest zwiększany jeśli gracz przejdzie odpowiednio poziom < 26.
        if (PlayerData.playerGameLevel <= PlayerData.ActualSelectedLevel && PlayerData.ActualSelectedLevel < 26)
        {
            // Example: clearing level 5 with playerGameLevel 5 sets it to 6; clearing level 3
            // afterwards leaves it at 6, and levels 26 and up never change it.
            PlayerData.playerGameLevel = PlayerData.ActualSelectedLevel;
            PlayerData.playerGameLevel++;
        }

        //Zapis najwyższego ukończonego levelu bonusowego1
        else if ((PlayerData.ActualSelectedLevel >= 26) && (PlayerData.ActualSelectedLevel < 29))
        {
            // Levels 26 to 28 record the highest level cleared in the first bonus set, and level
            // 29 and above in the second; each is saved only when it grows.
            if (PlayerData.specialGameLevel1 < PlayerData.ActualSelectedLevel)
            {
                PlayerData.specialGameLevel1 = PlayerData.ActualSelectedLevel;
                SaveAndLoad.SaveSpecialGameLevel1();
            }
        }
        //Zapis najwyższego ukończonego levelu bonusowego2
        else if (PlayerData.ActualSelectedLevel >= 29)
        {
            if (PlayerData.specialGameLevel2 < PlayerData.ActualSelectedLevel)
            {
                PlayerData.specialGameLevel2 = PlayerData.ActualSelectedLevel;
                SaveAndLoad.SaveSpecialGameLevel2();
            }
        }

        // Gold is banked and the kill, hit and shot counters cleared, so the next battle's
        // accuracy starts from zero.
        PlayerData.myActualGold += coins;
        PlayerData.EnemysKilled = 0;
        PlayerData.hittedEnemys = 0;
        PlayerData.Shots = 0;
        // endShowed blocks both ending checks in Update, so the results are not written again on
        // later frames while the end menu stays up.
        endShowed = true;
        SaveAndLoad.SaveUpdateLevelToDifficulty(PlayerData.ActualSelectedLevel);
        SaveAndLoad.SaveUpdatePerfectToLevel(PlayerData.ActualSelectedLevel);
        SaveAndLoad.CheckLastVersion();
    }

    private void Lost()
    {
        // Lost freezes time and shows the end menu like Win, and banks the gold too, but changes
        // no level progress; the level saves at its end write back the stored entries.
        Time.timeScale = 0;
        menuAfterEnd.SetActive(true);
        menuAfterEnd.SetActive(true);
        gameIsStoped = true;
        gameLost = true;
        time = Time.timeSinceLevelLoad;
        // Congrats is cleared in both modes; the texts that follow differ between a campaign loss
        // and an endless summary.
        GameObject.Find("Congrats").GetComponent<Text>().text = string.Empty;
        if (!EndlessMode.isEndlessMode)
        {
            koniec.GetComponent<Text>().text = "You Lost !!!";
            GameObject.Find("Killed").GetComponent<Text>().text = "Killed: " + PlayerData.EnemysKilled.ToString();
            GameObject.Find("Coins").GetComponent<Text>().text = coins + " coins gained";
            GameObject.Find("Perfect").GetComponent<Text>().text = string.Empty;
        }
        else
        {	
            GameObject.Find("Koniec").GetComponent<Text>().text = "Endless summary:";
            GameObject.Find("ScoreEnd").GetComponent<Text>().text = "Score: " + points;
            // Each endless scene has its own leaderboard; the score is submitted only for the four
            // scene names checked here.
            if (Application.loadedLevelName == "EndlessMode")
                SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_ENDLESS_1", points);
            else if (Application.loadedLevelName == "EndlessMode2")
                SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_ENDLESS_2", points);
            else if (Application.loadedLevelName == "EndlessMode3")
                SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_ENDLESS_3", points);
            else if (Application.loadedLevelName == "EndlessMode4")
                SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_ENDLESS_4", points);

            GameObject.Find("WavesEnd").GetComponent<Text>().text = "Waves Completed: " + EndlessMode.waveNumber;
            //jeśli HP jest mniejsze od 0 
            if(TowerHP <= 0)
                TowerHP = 0;

            // HP is printed without decimals against the maximum, e.g. "0 / 100".
            GameObject.Find("TowerHPEnd").GetComponent<Text>().text = "Actual tower HP: " + TowerHP.ToString("F0") + " / " + TowerMaxHP;
            // The new score joins the stored list, which SetHighScore then sorts highest first
            // before it is saved.
            PlayerData.endlessPoints.Add(points);
            SetHighScore(PlayerData.endlessPoints);
            SaveAndLoad.SaveEndlessPoints();
        }
            // Accuracy is shown in both modes, before the shot counters are cleared.
            GameObject.Find("Accuracy").GetComponent<Text>().text = "Accuracy: " + CalculateAccuracy().ToString("F1") + "%";
        PlayerData.myActualGold += coins;
        PlayerData.EnemysKilled = 0;
        PlayerData.hittedEnemys = 0;
        PlayerData.Shots = 0;
        endShowed = true;
        SaveAndLoad.SaveUpdateLevelToDifficulty(PlayerData.ActualSelectedLevel);
        SaveAndLoad.SaveUpdatePerfectToLevel(PlayerData.ActualSelectedLevel);
        SaveAndLoad.CheckLastVersion();
    }
    /// <summary>
    /// Returns hits over shots as a percentage, e.g. 8 hits from 10 shots gives 80; more hits than
    /// shots is capped at 100, and zero hits or zero shots gives 0 without dividing.
    /// </summary>
    private float CalculateAccuracy()
    {
        if ((PlayerData.hittedEnemys != 0) && (PlayerData.Shots != 0))
        {
            accuracy = ((float)PlayerData.hittedEnemys / (float)PlayerData.Shots) * 100;
            if (accuracy > 100)
            {
                accuracy = 100;
            }
        }
        else
        {
            accuracy = 0;
        }
        return accuracy;
    }

    /// <summary>
    /// Naprawia wieżę jeśli gracz ma ten skill.
    /// </summary>
    private void RepairCrew()
    {
        // Every frame adds scaled time; once repairTime passes 9 seconds one repair tick runs and
        // the timer restarts.
        repairTime += Time.deltaTime;
        if (repairTime > 9)
        {
            if (playerSkills.DoIHaveThisSkill((int)SkillType.RepairCrew))
            {
                //Jeśli gracz ma max HP,to nie leczymy.
                if(towerHP < maxTowerHP)
                {
                    // The heal particle is spawned 120 units below the tower, only when a heal is
                    // due.
                    Instantiate(Resources.Load("Particle/Heal"), gameObject.transform.position - new Vector3(0, 120, 0), gameObject.transform.rotation);
                    // Repair Crew level n heals n HP per tick, levels 1 to 6; other levels heal
                    // nothing.
                    switch (PlayerData.skillsLevel[(int)SkillType.RepairCrew])
                    {
                        case 1: towerHP += 1; break;
                        case 2: towerHP += 2; break;
                        case 3: towerHP += 3; break;
                        case 4: towerHP += 4; break;
                        case 5: towerHP += 5; break;
                        case 6: towerHP += 6; break;
                    }     
                }
            }
            //Jeśli przekroczyliśmy maksymalne HP to zmniejsz je do maksymalnego.
            if (towerHP > maxTowerHP)
                towerHP = maxTowerHP;

            // The clamp above and this slider update run on every tick, with or without the skill.
            healtSize.value = towerHP;
            repairTime = 0;
        }
    }
    /// <summary>
    /// Zarządza efektem specjalnym wież.
    /// </summary>
    /// <param name="range">Zasięg efektu</param>
    /// <param name="delay">Czas do ponownego efektu</param>
    private void TowerSpecialEffect(float range, float delay)
    {
        //Jeśli gracz posiada czarną wieżę.
        if (PlayerData.myActualTower == TowerType.BlackTower)
            BlackTowerEffect(range, delay);
        //Jeśli gracz posiada krystaliczną wieżę.
        if (PlayerData.myActualTower == TowerType.CrystalTower)
            CrystalTowerEffect(range, delay);
    }
    /// <summary>
    /// Zatruwanie wszystkich wrogów w pewnym zasięgu.
    /// </summary>
    /// <param name="radius">Zasięg zatrucia.</param>
    /// <param name="delay">Opóźnienie do następnego zatrucia.</param>
    private void BlackTowerEffect(float radius, float delay)
    {
        // The delay counts scaled time, so the effect waits during a pause and after an ending.
        blackTowerEffectTime += Time.deltaTime;

        // OverlapCircleAll returns every 2D collider in the circle; only those tagged Monster are
        // flagged, and each of them must carry a HealthScript.
        if (blackTowerEffectTime >= delay)
        {
            //Znajdź wszystkie obiekty w pewnym promieniu.
            Collider2D[] enemies = Physics2D.OverlapCircleAll(gameObject.transform.position, radius);
            int counter = 0;
            // The poison animation starts even when no monster is in range.
            StartCoroutine(PoisonTowerAnimation());
            //Przejdź po wszystkich znalezionych obiektach.
            while (counter < enemies.Length)
            {
                //Jeśli nałożony obiekt ma tag Monster
                if (enemies[counter].tag == "Monster")
                {
                    //weź health monstera i zatruj go.
                    enemies[counter].GetComponent<HealthScript>().towetPoisonEffect = true;
                    // This method only sets the two flags; what they do to the monster is up to
                    // HealthScript.
                    enemies[counter].GetComponent<HealthScript>().towetPoisonEffectDMG = true;
                }
                counter++;
            }
            blackTowerEffectTime = 0;
        }
    }

    /// <summary>
    /// Each animation keeps its effect object active for two seconds of scaled time, then switches
    /// it off.
    /// </summary>
    IEnumerator PoisonTowerAnimation()
    {
        towerPoisonEffect.SetActive(true);
            yield return new WaitForSeconds(2);
        towerPoisonEffect.SetActive(false);
    }
    IEnumerator FireTowerAnimation()
    {
        towerFireEffect.SetActive(true);
        yield return new WaitForSeconds(2);
        towerFireEffect.SetActive(false);
    }
    IEnumerator IceTowerAnimation()
    {
        towerIceEffect.SetActive(true);
        yield return new WaitForSeconds(2);
        towerIceEffect.SetActive(false);
    }
    /// <summary>
    /// Co pewien czas rzuca kostką wybierając jeden z pośród zatrucia, zamrożenia i spalenia. Po czym aplikuje efekt w pewnym zasięgu.
    /// </summary>
    /// <param name="radius">Zasięg efektu.</param>
    /// <param name="delay">Opóźnienie do następnego efektu.</param>
    private void CrystalTowerEffect(float radius, float delay)
    {
        crystalTowerEffectTime += Time.deltaTime;

        if (crystalTowerEffectTime >= delay)
        {
            //Znajdź wszystkie obiekty w pewnym promieniu.
            Collider2D[] enemies = Physics2D.OverlapCircleAll(gameObject.transform.position, radius);
            int counter = 0;

            //Losowa animacja efektu wieży.
            towerAnimationNumber = Random.Range(1, 4);
            // Random.Range with int bounds excludes the upper bound, so the roll above is 1, 2 or
            // 3, and each value maps to one animation below.
            if (towerAnimationNumber != 0)
            {
                switch (towerAnimationNumber)
                {
                    case 1: StartCoroutine(FireTowerAnimation()); break;
                    case 2: StartCoroutine(IceTowerAnimation()); break;
                    case 3: StartCoroutine(PoisonTowerAnimation()); break;
                }
            }


            // Unlike the black tower, the crystal effect sets a single flag; which animation
            // played does not reach the monsters.
            while (counter < enemies.Length)
            {
                //Jeśli nałożony obiekt ma tag Monster
                if (enemies[counter].tag == "Monster")
                {
                    //weź health monstera i nałóż efekt kryształu.
                    enemies[counter].GetComponent<HealthScript>().towetCrystalEffect = true;
                }
                counter++;
            }
            // The timer restarts only after a pulse, so pulses come every delay seconds of scaled
            // time.
            crystalTowerEffectTime = 0;
        }
    }

    /// <summary>
    /// Sets the high score of endless mode.
    /// </summary>
    /// <param name="endlessPoints">endlessPoints List</param>
    private void SetHighScore(List<int> endlessPoints)
    {
        // Sorts the list in place, highest first, by bubble sort: each pass moves the smallest
        // remaining score to the end and shrinks the range by one. Example: [3, 7, 5] becomes [7,
        // 5, 3] after the first pass, and the second pass changes nothing.
        int size = endlessPoints.Count;

        // The do-while runs one pass even for an empty or one-item list, where the inner loop does
        // nothing and the loop then ends.
        do
        {
            for (int i = 0; i < size - 1; i++)
            {
                if (endlessPoints[i] < endlessPoints[i + 1])
                {
                    int tmp = endlessPoints[i];
                    endlessPoints[i] = endlessPoints[i + 1];
                    endlessPoints[i + 1] = tmp;
                }
            }
            size--;
        } while (size > 1);
    }
}
