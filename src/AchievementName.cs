/*
 * Names the game's twelve achievements, numbered 1 to 12, with None as 0 for no achievement.
 */
using UnityEngine;

public enum AchievementName  {
	None					= 0,
	Endless 				= 1,
	EaglesEye				= 2,
	YouCallThatHard			= 3,
	ItsNotOverYet			= 4,
	Shopaholic				= 5,
	Infiltrator				= 6,
	Perfection				= 7,
	NoMoreMonsters			= 8,
	UltimateTower			= 9,
	WithSpearInHand			= 10,
	CrystalPower			= 11,
	WoodForTheWin			= 12
	
}
