using UnityEngine;

/// <summary>
/// The values are the ids saved in PlayerPrefs and the indexes of PlayerData.unitsLevel; 1 to 4
/// are archers, 5 and 6 spearmen, 7 the monster.
/// </summary>
public enum UnitType  {
	None				= 0,
	Archer				= 1,
	ArmourdeArcher		= 2,
	FrostArcher			= 3,
	GoldenArcher		= 4,
	Spearman			= 5,
	BlackSpearman		= 6,
	FriendlyMonster		= 7
}
