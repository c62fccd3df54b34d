/*
 * Maps PlayerData's static game state to and from PlayerPrefs keys, with bool keys read and
 * written through PlayerPrefsX. NewGameData is the startup entry point. On a new game it clears
 * PlayerData via ResetStatics and fills the per-level and upgrade lists with default entries. Each
 * Load method then reads its key group into those lists, so they must already be long enough for
 * the indexes written. NewGameSave writes a starting profile, and CheckLastVersion keeps private
 * copies of several values and writes only the ones that changed since its last call.
 */
using UnityEngine;

public static class SaveAndLoad{

	public static bool _newGame;
	public static bool newLevelToDifficulty;
	public static bool newPerfectToLevel;

	/// <summary>
	/// Last values written by CheckLastVersion. The static constructor seeds them from PlayerData
	/// on first use of this class, so only later changes get saved.
	/// </summary>
	private static int _myActualGold;
	private static TowerType _myActualTower;
	private static UnitType _myActualUnit;
	private static int _playerGameLevel;
	/// <summary>
	/// Not seeded by the static constructor, so it starts at 0 and the first CheckLastVersion with
	/// any skills writes them all.
	/// </summary>
	public static int _myActualSkillsCount;

	public static int _levelToDifficultyCount;
	public static int _perfectToLevelCount;
	public static int _myActualSkillsLevelCount;
	public static int _myActualTowersLevel;
	public static int _myActualUnitsLevelCount;

	public static bool _SMicroArcher;
	public static bool _SMicroSpear;
	public static bool _SMicroTower;
	public static bool _SMicroMap;
	public static bool _SMicroAdvert;

	/// <summary>
	/// Of these int copies, only _SMicroAdvertInt is compared in CheckLastVersion.
	/// </summary>
	public static int _SMicroAdvertInt;
	public static int _SMicroArcherInt;
	public static int _SMicroSpearInt;
	public static int _SMicroMapInt;
	public static int _SMicroTowertInt;

	static SaveAndLoad(){

		_newGame = PlayerData.newGame;
		_myActualGold = PlayerData.myActualGold;
		_myActualTower = PlayerData.myActualTower;
		_myActualUnit = PlayerData.myActualUnit;
		_playerGameLevel = PlayerData.playerGameLevel;

		_SMicroArcher = PlayerData._MicroArcher;
		_SMicroSpear = PlayerData._MicroSpear;
		_SMicroTower = PlayerData._MicroTower;
		_SMicroMap = PlayerData._MicroMap;
		_SMicroAdvert = PlayerData._MicroAdvert;

	}

	/// <summary>
	/// Returns 100 when no Gold key exists, so a profile without a save starts with 100.
	/// </summary>
	public static int LoadGold(){

		return PlayerPrefs.GetInt("Gold", 100);

	}

	/// <summary>
	/// Each flag ends up true if either its PlayerPrefsX bool key is true or its int key holds 1.
	/// An int key of 0 never turns a flag off; it just leaves the bool result in place.
	/// </summary>
	public static void LoadBools(){

		PlayerData._MicroArcher = PlayerPrefsX.GetBool ("_SMicroArcher");
		PlayerData._MicroAdvert = PlayerPrefsX.GetBool ("_SMicroAdvert");
		PlayerData._MicroMap = PlayerPrefsX.GetBool ("_SMicroMap");
		PlayerData._MicroSpear = PlayerPrefsX.GetBool ("_SMicroSpear");
		PlayerData._MicroTower = PlayerPrefsX.GetBool ("_SMicroTower");

		//fix dla bool

		int _SMicroAdvertIntTemp = PlayerPrefs.GetInt ("_SMicroAdvertInt", 0);
		if (_SMicroAdvertIntTemp == 1) {
			PlayerData._MicroAdvert = true;
		}

		int _SMicroMapIntTemp = PlayerPrefs.GetInt ("_SMicroMapInt", 0);
		if (_SMicroMapIntTemp == 1) {
			PlayerData._MicroMap = true;
		}

		int _SMicroArcherIntTemp = PlayerPrefs.GetInt ("_SMicroArcherInt", 0);
		if (_SMicroArcherIntTemp == 1) {
			PlayerData._MicroArcher = true;
		}

		int _SMicroSpearIntTemp = PlayerPrefs.GetInt ("_SMicroSpearInt", 0);
		if (_SMicroSpearIntTemp == 1) {
			PlayerData._MicroSpear = true;
		}

		int _SMicroTowerIntTemp = PlayerPrefs.GetInt ("_SMicroTowerInt", 0);
		if (_SMicroTowerIntTemp == 1) {
			PlayerData._MicroTower = true;
		}

	}

	public static void LoadSpecialGameLevels(){

		PlayerData.specialGameLevel1 = PlayerPrefs.GetInt ("SpecialGameLevel1", 0);
		PlayerData.specialGameLevel2 = PlayerPrefs.GetInt ("SpecialGameLevel2", 0);

	}

	public static void LoadEndlessPoints(){

		// Always leaves exactly ten scores, using 0 for any missing key, since SetHighScore reads
		// indexes 0 to 9.
		PlayerData.endlessPoints.Clear ();

		for(int i = 0; i < 10; i++){

			PlayerData.endlessPoints.Add(PlayerPrefs.GetInt ("endlessPoints"+i, 0));

		}

	}

	public static void LoadTowers(){

		// The stored length decides how many tower entries are read; missing entries come back as
		// 0.
		int towersListLegth = PlayerPrefs.GetInt ("towerListLegth", 0);

		PlayerData.towers.Clear ();

		for (int i = 0; i < towersListLegth; i++) {

			PlayerData.towers.Add (PlayerPrefs.GetInt ("tower" + i, 0));

		}

	}

	public static void LoadUnits(){

		int unitListLegth = PlayerPrefs.GetInt ("unitListLegth", 0);

		PlayerData.units.Clear ();

		for (int i = 0; i < unitListLegth; i++) {

			PlayerData.units.Add (PlayerPrefs.GetInt ("unit" + i, 0));

		}

	}

	public static void LoadAchievements(){

		// Achievement keys are numbered 1 to 12, and each number is cast straight to
		// AchievementName.
		for (int i = 1; i < 13; i++) {

			if (PlayerPrefsX.GetBool ("Achievement"+i)) {

				Achievements.SetAchievementByName ((AchievementName)i);

			} 

		}

	}

	public static void LoadMyActualSkills(){

		// Reads Skill0, Skill1 and so on until the first missing key, up to 50; e.g. keys Skill0
		// to Skill2 with no Skill3 load three skills. The list is appended to, not cleared, so
		// callers clear it first as NewGameData does.
		for (int i = 0; i < 50; i++) {
			
			if (PlayerPrefs.HasKey ("Skill" + i)) {

				PlayerData.myActualSkills.Add ((SkillType)PlayerPrefs.GetInt ("Skill" + i, 0));
	
			} else if(PlayerPrefs.HasKey ("Skill" + i) == false) {

				break;

			}

		}

	}

	public static void LoadMyActualSkillsLevel(){

		for (int i = 1; i <= 30; i++) {



			// Only stored levels overwrite entries. Indexes start at 1, so entry 0 keeps its
			// default.
			if (PlayerPrefs.HasKey ("SkillsLevel" + i)) {

				PlayerData.skillsLevel[i] = PlayerPrefs.GetInt ("SkillsLevel" + i, 0);

			}

		}
	}

	public static int LoadMyAllSkillsLevels(){

		return PlayerPrefs.GetInt ("AllSkillsUpgrades", 0);

	}

	public static void LoadMyActualTowersLevel(){

		// Indexes 1 to 7 are read, and a missing key writes 0 over the existing entry.
		for (int i = 1; i < 8; i++) {

				PlayerData.towersLevel[i] = PlayerPrefs.GetInt ("TowersLevel" + i, 0);

		}

	}

	public static void LoadMyActualUnitsLevel(){

		for (int i = 1; i < 8; i++) {

				PlayerData.unitsLevel[i] = PlayerPrefs.GetInt ("UnitsLevel" + i, 0);

		}

	}

	public static TowerType LoadMyActualTower(){

		return (TowerType)PlayerPrefs.GetInt ("Tower", 0);

	}

	public static UnitType LoadMyActualUnit(){

		return (UnitType)PlayerPrefs.GetInt ("Unit", 0);

	}

	public static int LoadPlayerGameLevel(){

		return PlayerPrefs.GetInt ("PlayerGameLevel", 1);

	}

	public static void LoadLevelToDifficulty(){

		// Levels are indexed 1 to 30, so the list needs at least 31 entries.
		for (int i = 1; i <= 30; i++) {

			PlayerData.LevelToDifficulty[i] = (GameDifficulty)PlayerPrefs.GetInt ("LevelToDifficulty"+i, 0);

		}

	}

	public static void LoadPerfectToLevel(){

		for (int i = 1; i <= 30; i++) {

			PlayerData.PerfectToLevel[i] = PlayerPrefsX.GetBool ("PerfectToLevel"+i);

		}

	}

	/// <summary>
	/// The list-filling branch runs only while PlayerData.newGame is true, then clears that flag,
	/// so later calls only reload values into lists already sized. It adds 31 entries to each
	/// per-level list (indexes 0 to 30), 24 to skill levels, and 11 each to tower and unit levels.
	/// </summary>
	public static void NewGameData(){

		if (PlayerData.newGame == true) {

			ResetStatics ();

			// NewGameSave sets this key to true; until then the default false is read.
			PlayerData.firstGameStart = PlayerPrefsX.GetBool ("firstGame", false);

			for (int i = 1; i <= 31; i++) {

				PlayerData.LevelToDifficulty.Add (GameDifficulty.None);

			}

			_levelToDifficultyCount = PlayerData.LevelToDifficulty.Count;

			for (int i = 1; i <= 31; i++) {

				PlayerData.PerfectToLevel.Add (false);

			}

			_perfectToLevelCount = PlayerData.PerfectToLevel.Count;

			for (int i = 0; i <= 23; i++) {

				PlayerData.skillsLevel.Add (0);

			}

			for (int i = 0; i <= 10; i++) {

				PlayerData.towersLevel.Add (0);

			}

			for (int i = 0; i <= 10; i++) {

				PlayerData.unitsLevel.Add (0);

			}

			PlayerData.newGame = false;

		}

		PlayerData.myActualGold = LoadGold ();
		// Cleared first because LoadMyActualSkills appends.
		PlayerData.myActualSkills.Clear ();
		LoadMyActualSkills ();
		PlayerData.myActualTower = LoadMyActualTower ();
		PlayerData.myActualUnit = LoadMyActualUnit ();
		PlayerData.playerGameLevel = 1;
		PlayerData.playerGameLevel = LoadPlayerGameLevel ();
		LoadLevelToDifficulty ();
		LoadPerfectToLevel ();
		LoadMyActualSkillsLevel ();
		LoadMyActualTowersLevel ();
		LoadMyActualUnitsLevel ();
		LoadTowers();
		LoadUnits ();
		LoadSpecialGameLevels ();
		LoadBools ();

	}

	/// <summary>
	/// Puts PlayerData back to empty lists and zero or None values. NewGameData must refill the
	/// per-level and upgrade lists afterwards before anything indexes them.
	/// </summary>
	public static void ResetStatics(){

		PlayerData.ActualSelectedLevel = 1;
		PlayerData.EnemysKilled = 0;
		PlayerData.EnemysNumber = 0;
		PlayerData.friendlyMonsterAttackNumber = 0;
		PlayerData.friendlyMonsterAttackTypeChange = false;
		PlayerData.hittedEnemys = 0;
		PlayerData.hittedEnemysEndless = 0;
		PlayerData.levelDifficulty = GameDifficulty.None;
		PlayerData.myActualSkills.Clear();
		PlayerData.LevelToDifficulty.Clear();
		PlayerData.myActualTower = TowerType.None;
		PlayerData.myActualUnit = UnitType.None;
		PlayerData.pauseIsOn = false;
		PlayerData.PerfectToLevel.Clear();
		PlayerData.playerGameLevel = 0;
		PlayerData.Shots = 0;
		PlayerData.ShotsEndless = 0;
		PlayerData.specialGameLevel1 = 0;
		PlayerData.specialGameLevel2 = 0;
		PlayerData.towers.Clear();
		PlayerData.units.Clear();
		PlayerData.skillsLevel.Clear ();
		PlayerData.towersLevel.Clear ();
		PlayerData.unitsLevel.Clear ();
		PlayerData.LevelToDifficulty.Clear ();
		PlayerData.PerfectToLevel.Clear ();

	}

	public static void NewGameSave(){

		// Writes a starting profile: the current gold, one tower and one unit at level 1, the
		// first skill, and the int flags at 0. The PlayerPrefsX flags are then written from
		// PlayerData and read back through LoadBools.
		PlayerPrefs.SetInt ("Gold", PlayerData.myActualGold);
		PlayerPrefs.SetInt ("Tower", (int)TowerType.LightWoodenTower);
		PlayerPrefs.SetInt ("TowersLevel1", 1);
		PlayerPrefs.SetInt ("Unit", (int)UnitType.Archer);
		PlayerPrefs.SetInt ("UnitsLevel1", 1);
		PlayerPrefs.SetInt ("PlayerGameLevel", 1);
		PlayerPrefs.SetInt ("Skill0", (int)SkillType.NormalArrow);
		PlayerPrefs.SetInt ("SkillsLevel4", 1);
		PlayerPrefs.SetInt ("unitListLegth", 1);
		PlayerPrefs.SetInt ("towerListLegth", 1);
		PlayerPrefs.SetInt ("_SMicroAdvertInt", 0);
		PlayerPrefs.SetInt ("_SMicroMapInt", 0);
		PlayerPrefs.SetInt ("_SMicroArcherInt", 0);
		PlayerPrefs.SetInt ("_SMicroSpearInt", 0);
		PlayerPrefs.SetInt ("_SMicroTowerInt", 0);

		PlayerPrefsX.SetBool ("firstGame", true);
		PlayerData.firstGameStart = true;

		PlayerPrefsX.SetBool ("_SMicroArcher", PlayerData._MicroArcher);
		PlayerPrefsX.SetBool ("_SMicroAdvert", PlayerData._MicroAdvert);
		PlayerPrefsX.SetBool ("_SMicroMap", PlayerData._MicroMap);
		PlayerPrefsX.SetBool ("_SMicroSpear", PlayerData._MicroSpear);
		PlayerPrefsX.SetBool ("_SMicroTower", PlayerData._MicroTower);

		LoadBools ();

		PlayerData.myActualTower = LoadMyActualTower ();
		PlayerData.myActualUnit = LoadMyActualUnit ();

		// SaveTowers(1) and SaveUnits(1) write index 0 of each list, so each must hold at least
		// one entry before those calls.
		PlayerData.towers.Add ((int)TowerType.LightWoodenTower);
		PlayerData.units.Add ((int)UnitType.Archer);

		SaveTowers (1);
		SaveUnits (1);

	}

	public static bool IsThisNewGame(){

		return PlayerPrefsX.GetBool ("NewGameStart", false);

	}

	/// <summary>
	/// Compares each cached copy with PlayerData, writes only the keys whose value changed, then
	/// updates the copy; e.g. gold going from 100 to 150 writes Gold once, and a second call with
	/// no change writes nothing. Skills are compared by count only.
	/// </summary>
	public static void CheckLastVersion(){

		if (_newGame != PlayerData.newGame) {

			PlayerPrefsX.SetBool ("NewGameStart", PlayerData.newGame);
			_newGame = PlayerData.newGame;

		}

		if (_myActualGold != PlayerData.myActualGold) {

			PlayerPrefs.SetInt ("Gold", PlayerData.myActualGold);
			_myActualGold = PlayerData.myActualGold;

		}

		if (_myActualSkillsCount != PlayerData.myActualSkills.Count) {

			SaveUpdateSkills ();
			_myActualSkillsCount = PlayerData.myActualSkills.Count;

		}

		if (_myActualTower != PlayerData.myActualTower) {

			PlayerPrefs.SetInt ("Tower", (int)PlayerData.myActualTower);
			_myActualTower = PlayerData.myActualTower;

		}

		if (_myActualUnit != PlayerData.myActualUnit) {

			PlayerPrefs.SetInt ("Unit", (int)PlayerData.myActualUnit);
			_myActualUnit = PlayerData.myActualUnit;

		}

		if (_playerGameLevel != PlayerData.playerGameLevel) {

			PlayerPrefs.SetInt ("PlayerGameLevel", PlayerData.playerGameLevel);
			_playerGameLevel = PlayerData.playerGameLevel;

		}

		if (_SMicroAdvert != PlayerData._MicroAdvert) {

			PlayerPrefsX.SetBool ("_SMicroAdvert", PlayerData._MicroAdvert);
			_SMicroAdvert = PlayerData._MicroAdvert;

		}

		if (_SMicroArcher != PlayerData._MicroArcher) {

			PlayerPrefsX.SetBool ("_SMicroArcher", PlayerData._MicroArcher);
			_SMicroArcher = PlayerData._MicroArcher;

		}

		if (_SMicroMap != PlayerData._MicroMap) {

			PlayerPrefsX.SetBool ("_SMicroMap", PlayerData._MicroMap);
			_SMicroMap = PlayerData._MicroMap;

		}

		if (_SMicroSpear != PlayerData._MicroSpear) {

			PlayerPrefsX.SetBool ("_SMicroSpear", PlayerData._MicroSpear);
			_SMicroSpear = PlayerData._MicroSpear;

		}

		if (_SMicroTower != PlayerData._MicroTower) {

			PlayerPrefsX.SetBool ("_SMicroTower", PlayerData._MicroTower);
			_SMicroTower = PlayerData._MicroTower;

		}

		if (_SMicroAdvertInt != PlayerData._MicroAdvertInt) {

			PlayerPrefs.SetInt ("_SMicroAdvertInt", PlayerData._MicroAdvertInt);
			_SMicroAdvertInt = PlayerData._MicroAdvertInt;

		}

	}

	public static void SaveAchievements(AchievementName achievementName){

		// The key uses the enum's numeric value, the same form LoadAchievements reads.
		PlayerPrefsX.SetBool ("Achievement"+(int)achievementName, true);

	}

	public static void SaveSpecialGameLevel1(){

		PlayerPrefs.SetInt ("SpecialGameLevel1", PlayerData.specialGameLevel1);

	}

	public static void SaveSpecialGameLevel2(){

		PlayerPrefs.SetInt ("SpecialGameLevel2", PlayerData.specialGameLevel2);	

	}

	/// <summary>
	/// Writes the length key, then tower0 up to one below that length. towerListLegth must not
	/// exceed the number of entries in PlayerData.towers.
	/// </summary>
	public static void SaveTowers(int towerListLegth){

		PlayerPrefs.SetInt ("towerListLegth", towerListLegth);

		for (int i = 0; i < towerListLegth; i++) {

			PlayerPrefs.SetInt ("tower"+i, PlayerData.towers[i]);

		}

	}

	public static void SaveUnits(int unitListLegth){

		PlayerPrefs.SetInt ("unitListLegth", unitListLegth);

		for (int i = 0; i < unitListLegth; i++) {

			PlayerPrefs.SetInt ("unit"+i, PlayerData.units[i]);

		}

	}

	public static void SaveUpdateLevelToDifficulty(int actualSelectedLevel){

		PlayerPrefs.SetInt ("LevelToDifficulty"+actualSelectedLevel, (int)PlayerData.LevelToDifficulty[actualSelectedLevel]);

	}

	public static void SaveUpdatePerfectToLevel(int actualSelectedLevel){

		PlayerPrefsX.SetBool ("PerfectToLevel"+actualSelectedLevel, PlayerData.PerfectToLevel[actualSelectedLevel]);

	}

	/// <summary>
	/// The int keys are only raised to 1 here and never set back to 0, so a flag saved as true
	/// keeps loading as true through LoadBools.
	/// </summary>
	public static void SaveBools(){

		PlayerPrefsX.SetBool ("_SMicroArcher", PlayerData._MicroArcher);
		PlayerPrefsX.SetBool ("_SMicroAdvert", PlayerData._MicroAdvert);
		PlayerPrefsX.SetBool ("_SMicroMap", PlayerData._MicroMap);
		PlayerPrefsX.SetBool ("_SMicroSpear", PlayerData._MicroSpear);
		PlayerPrefsX.SetBool ("_SMicroTower", PlayerData._MicroTower);

		if (PlayerData._MicroAdvert == true) {

			PlayerPrefs.SetInt ("_SMicroAdvertInt", 1);

		}

		if (PlayerData._MicroArcher == true) {

			PlayerPrefs.SetInt ("_SMicroArcherInt", 1);

		}

		if (PlayerData._MicroSpear == true) {

			PlayerPrefs.SetInt ("_SMicroSpearInt", 1);

		}

		if (PlayerData._MicroMap == true) {

			PlayerPrefs.SetInt ("_SMicroMapInt", 1);

		}

		if (PlayerData._MicroTower == true) {

			PlayerPrefs.SetInt ("_SMicroTowerInt", 1);

		}

	}

	public static void SaveUpdateSkills(){

		for (int i = 0; i < PlayerData.myActualSkills.Count; i++) {

			PlayerPrefs.SetInt ("Skill" + i, (int)PlayerData.myActualSkills[i]);

		}

		// A list that shrank leaves no entry past its end, or the next load would bring it back.
		PlayerPrefs.DeleteKey ("Skill" + PlayerData.myActualSkills.Count);

	}

	/// <summary>
	/// Writes one key per entry; LoadEndlessPoints reads back only the first ten.
	/// </summary>
	public static void SaveEndlessPoints(){

		for (int i = 0; i < PlayerData.endlessPoints.Count; i++) {

			PlayerPrefs.SetInt ("endlessPoints" + i, PlayerData.endlessPoints[i]);

		}

	}

	/// <summary>
	/// selectedSkill must be a valid index into PlayerData.skillsLevel; LoadMyActualSkillsLevel
	/// reads the same key form back.
	/// </summary>
	public static void SaveUpdateSkillsLevel(int selectedSkill){
		
			PlayerPrefs.SetInt ("SkillsLevel"+selectedSkill, PlayerData.skillsLevel[selectedSkill]);

	}

	public static void SaveAllSkillsUpgrades(int allSkillsLevels){

		PlayerPrefs.SetInt ("AllSkillsUpgrades", allSkillsLevels);

	}

	public static void SaveUpdateTowersLevel(int selectedTower){

		PlayerPrefs.SetInt ("TowersLevel" + selectedTower, PlayerData.towersLevel[selectedTower]);

	}

	public static void SaveUpdateUnitsLevel(int selectedUnit){

		PlayerPrefs.SetInt ("UnitsLevel"+selectedUnit, PlayerData.unitsLevel[selectedUnit]);

	}

}
