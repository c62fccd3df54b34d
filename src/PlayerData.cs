/*
 * Holds the game's shared state in static fields and sets up the play scene from it. Start reads
 * two purchase flags from PlayerPrefs, renames and collects the skill buttons, swaps in the tower
 * sprite and unit prefab that match the stored choices, hands the buttons to PlayerSkills for
 * their icons and applies the mute setting. Other scripts, such as PlayerActiveSkills, read and
 * write the static fields directly, so their values outlive any one scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerData : MonoBehaviour {
    public static bool firstGameStart;

    public static int hittedEnemys = 0;
    public static PlayerData current;
    public static bool newGame = true;

    public static int myActualGold;
    public static List<SkillType> myActualSkills = new List<SkillType>();
    public static TowerType myActualTower = TowerType.None;
    public static UnitType myActualUnit = UnitType.None;

    public static List<int> endlessPoints = new List<int>();

    public static int playerGameLevel = 1;
    public static int specialGameLevel1 = 0; // Endless
    public static int specialGameLevel2 = 0; // Friendly Monster
    public static GameDifficulty levelDifficulty = GameDifficulty.None;
    public static List<GameDifficulty> LevelToDifficulty = new List<GameDifficulty>();
    public static List<bool> PerfectToLevel = new List<bool>();
    public static int ActualSelectedLevel = 1;
    public static int EnemysNumber = 0;
    public static int EnemysKilled = 0;
    public static int Shots = 0;
    public static int ShotsEndless = 0;
    public static int hittedEnemysEndless = 0;

    /// <summary>
    /// Lists read by enum value; PlayerActiveSkills reads skillsLevel[(int)SkillType], so the list
    /// must hold an entry for each skill type it asks for.
    /// </summary>
    public static List<int> skillsLevel = new List<int>();
    public static List<int> towersLevel = new List<int>();
    public static List<int> unitsLevel = new List<int>();
    public static List<int> towers = new List<int>();
    public static List<int> units = new List<int>();

    public static bool pauseIsOn = false;
    public static int friendlyMonsterAttackNumber; // 1->normal, 2->poison, 3->change
    /// <summary>
    /// Read by PlayerActiveSkills.Update: false means an attack number is waiting to be applied,
    /// and that method sets it to true once it has switched.
    /// </summary>
    public static bool friendlyMonsterAttackTypeChange = false;
    public static bool audioIsMuted;

    /// <summary>
    /// Only _MicroArcher and _MicroAdvert are loaded, in CheckBools, and only ever set to true
    /// there.
    /// </summary>
    public static bool _MicroArcher;
    public static bool _MicroSpear;
    public static bool _MicroTower;
    public static bool _MicroMap;
    public static bool _MicroAdvert;

    public static int _MicroAdvertInt;
    public static int _MicroArcherInt;
    public static int _MicroSpearInt;
    public static int _MicroMapInt;
    public static int _MicroTowerInt;

    private PlayerSkills playerSkills = new PlayerSkills();

    public GameObject tower;
    private GameObject unit;
    private GameObject newUnit;
    public Sprite LightWoodenTower, HeavyWoodenTower, SolidWoodenTower, LightStoneTower, HeavyStoneTower, BlackTower, CrystalTower;
    public GameObject Archer, ArmourdeArcher, FrostArcher, GoldenArcher, Spearman, BlackSpearman, FriendlyMonster;

    public Button FireArrowSkill, IceArrowSkill, PoisonArrowSkill, NormalArrowSkill, RainOfArrows, FlameFloor, IceWall;
    public List<Button> buttons;
    public Color32 notActiveSkill, activeSkill;
    private SpriteRenderer towerTexture, unitTexture;

    void Start() {
        CheckBools();

        // The placeholder named Unit is kept so SetUnitTexture can put the chosen unit prefab at
        // its position and rotation.
        unit = GameObject.Find("Unit");

        // Alpha 100 of 255 dims the buttons of inactive skills; full alpha marks active ones.
        notActiveSkill = new Color32(255, 255, 255, 100);
        activeSkill = new Color32(255, 255, 255, 255);

        // Same spearman range as in PlayerActiveSkills, after GoldenArcher up to BlackSpearman.
        // The renaming happens before the buttons go to SetSkillsIcons, so that call sees the
        // spear names.
        if(PlayerData.myActualUnit > UnitType.GoldenArcher && PlayerData.myActualUnit <= UnitType.BlackSpearman) {
            FireArrowSkill.name = "FireSpear";
            IceArrowSkill.name = "IceSpear";
            PoisonArrowSkill.name = "PoisonSpear";
            NormalArrowSkill.name = "ExplodingSpear";
        }

        // List.Add appends, so these buttons follow this fixed order after any entries the list
        // already holds.
        buttons.Add(FireArrowSkill);
        buttons.Add(IceArrowSkill);
        buttons.Add(PoisonArrowSkill);
        buttons.Add(NormalArrowSkill);
        buttons.Add(RainOfArrows);
        buttons.Add(FlameFloor);
        buttons.Add(IceWall);

        // The light wooden sprite is the default, replaced below only when a tower has been
        // chosen.
        towerTexture = tower.GetComponent<SpriteRenderer>();
        towerTexture.sprite = LightWoodenTower;

        unitTexture = unit.GetComponent<SpriteRenderer>();
            
        if(PlayerData.myActualTower != TowerType.None)
            SetTowerTexture(myActualTower);
        
        if(PlayerData.myActualUnit != UnitType.None)
            SetUnitTexture(myActualUnit);
        
        if(PlayerData.ActualSelectedLevel != 25)
            playerSkills.SetSkillsIcons(myActualSkills, buttons, notActiveSkill, activeSkill, myActualUnit);

        MuteCheck();
    }

    /// <summary>
    /// The mute toggle: flips the mute flag and applies it.
    /// </summary>
    public void ToggleMute() {
        audioIsMuted = !audioIsMuted;
        MuteCheck();
    }

    /// <summary>
    /// Writes pending PlayerPrefs changes to disk when the application quits.
    /// </summary>
    void OnApplicationQuit() {
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Keeps the Checkmark image and the global audio pause in step with audioIsMuted;
    /// AudioListener.pause silences all audio at once. The Checkmark object must exist in the
    /// scene.
    /// </summary>
    void MuteCheck() {
        GameObject CheckMark = GameObject.Find("Checkmark");
        if(audioIsMuted) {
            CheckMark.GetComponent<Image>().enabled = true;
            AudioListener.pause = true;
        }
        else {
            CheckMark.GetComponent<Image>().enabled = false;
            AudioListener.pause = false;
        }
    }

    /// <summary>
    /// TowerType.None or any unlisted value leaves the current sprite unchanged.
    /// </summary>
    private void SetTowerTexture(TowerType towerType) {
        switch(towerType) {
            case TowerType.LightWoodenTower:
                towerTexture.sprite = LightWoodenTower;
                break;
            case TowerType.HeavyWoodenTower:
                towerTexture.sprite = HeavyWoodenTower;
                break;
            case TowerType.SolidWoodenTower:
                towerTexture.sprite = SolidWoodenTower;
                break;
            case TowerType.LightStoneTower:
                towerTexture.sprite = LightStoneTower;
                break;
            case TowerType.HeavyStoneTower:
                towerTexture.sprite = HeavyStoneTower;
                break;
            case TowerType.BlackTower:
                towerTexture.sprite = BlackTower;
                break;
            case TowerType.CrystalTower:
                towerTexture.sprite = CrystalTower;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each case instantiates the unit prefab at the placeholder's position and rotation, then
    /// destroys the placeholder; an unlisted type keeps the placeholder.
    /// </summary>
    private void SetUnitTexture(UnitType unitType) {
        switch(unitType) {
            case UnitType.Archer:
                newUnit = (GameObject)Instantiate(Archer, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            case UnitType.ArmourdeArcher:
                newUnit = (GameObject)Instantiate(ArmourdeArcher, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            case UnitType.FrostArcher:
                newUnit = (GameObject)Instantiate(FrostArcher, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            case UnitType.GoldenArcher:
                newUnit = (GameObject)Instantiate(GoldenArcher, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            case UnitType.Spearman:
                newUnit = (GameObject)Instantiate(Spearman, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            case UnitType.BlackSpearman:
                newUnit = (GameObject)Instantiate(BlackSpearman, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            case UnitType.FriendlyMonster:
                newUnit = (GameObject)Instantiate(FriendlyMonster, unit.transform.position, unit.transform.rotation);
                Destroy(unit);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only sets flags to true; a false stored value leaves the static flag as it was, which may
    /// still be true from an earlier scene.
    /// </summary>
    void CheckBools() {
        if(PlayerPrefsX.GetBool("_SMicroArcher")) 
            _MicroArcher = true;
        if(PlayerPrefsX.GetBool("_SMicroAdvert")) 
            _MicroAdvert = true;
    }
}
