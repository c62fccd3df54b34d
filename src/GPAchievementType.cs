/*
 * Achievement kind, either standard (0) or incremental (1).
 */
using UnityEngine;

public enum GPAchievementType  {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}
