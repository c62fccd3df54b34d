/*
 * Holds string constants for the game services: twelve achievement IDs and one leaderboard ID.
 * Because each is const, its value is copied into the calling code at compile time. A changed ID
 * therefore takes effect only after that code is rebuilt.
 */
using UnityEngine;

public static class GPGSResources  {

	public const string achievement_wood_for_the_win = "ACHIEVEMENT_ID_WOOD_FOR_THE_WIN";
	public const string achievement_perfection = "ACHIEVEMENT_ID_PERFECTION";
	public const string achievement_no_more_monsters = "ACHIEVEMENT_ID_NO_MORE_MONSTERS";
	public const string achievement_ultimate_tower = "ACHIEVEMENT_ID_ULTIMATE_TOWER";
	public const string achievement_shopaholic = "ACHIEVEMENT_ID_SHOPAHOLIC";
	public const string achievement_endless = "ACHIEVEMENT_ID_ENDLESS";
	public const string achievement_with_spear_in_hand = "ACHIEVEMENT_ID_WITH_SPEAR_IN_HAND";
	public const string achievement_eagles_eye = "ACHIEVEMENT_ID_EAGLES_EYE";
	public const string achievement_its_not_over_yet = "ACHIEVEMENT_ID_ITS_NOT_OVER_YET";
	public const string achievement_crystal_power = "ACHIEVEMENT_ID_CRYSTAL_POWER";
	public const string achievement_you_call_that_hard = "ACHIEVEMENT_ID_YOU_CALL_THAT_HARD";
	public const string achievement_infiltrator = "ACHIEVEMENT_ID_INFILTRATOR";

	public const string leaderboard_tribellumendlesshiscore = "LEADERBOARD_ID_ENDLESS_HISCORE";
}
