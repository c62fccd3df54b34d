using UnityEngine;

/// <summary>
/// The values are the ids saved in PlayerPrefs and the indexes of PlayerData.skillsLevel; the
/// Shop and the battle find their buttons by these names.
/// </summary>
public enum SkillType  {
	None					= 0,
	FireArrow				= 1,
	IceArrow				= 2,
	PoisonArrow				= 3,
	NormalArrow				= 4,
	DoubleDamageArrow		= 5,
	DoubleArrows			= 6,
	TripleArrows			= 7,
	LighterArrows			= 8,
	ResistantArmour			= 9,
	FireSpear				= 10,
	IceSpear				= 11,
	PoisonSpear				= 12,
	NormalSpear				= 13,
	ExplodingSpear			= 14,
	DoubleSpears			= 15,
	LighterSpears			= 16,
	ResistantSpearArmour	= 17,
	Spikes					= 18,
	GoldScavenger			= 19,
	RepairCrew				= 20,
	RainOfArrows			= 21,
	FlameFloor				= 22,
	IceWall					= 23
}
