using UnityEngine;

public class PlayerActions : MonoBehaviour {

	public static AchievementName achievementName;
	public static bool showAchievementUnlock;
}
