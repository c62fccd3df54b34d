using UnityEngine;

public class PlayerAbilities : MonoBehaviour {

	public static bool flameFloorActivation;
	public static bool iceWallActivation;
	public static bool fireFloorIsEnded;
	public static bool iceWallAreDestroyed;
	public static bool playRoA;
	public static bool roaEndFightDisable;
	public static float IceWallHP;
}
