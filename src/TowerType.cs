using UnityEngine;

/// <summary>
/// The values are the ids saved in PlayerPrefs and the indexes of PlayerData.towersLevel.
/// </summary>
public enum TowerType  {
	None				= 0,
	LightWoodenTower	= 1,
	HeavyWoodenTower	= 2,
	SolidWoodenTower	= 3,
	LightStoneTower		= 4,
	HeavyStoneTower		= 5,
	BlackTower			= 6,
	CrystalTower		= 7
}
