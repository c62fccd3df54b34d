using UnityEngine;

/// <summary>
/// Numbering starts at one, so the zero default matches no banner size.
/// </summary>
public enum GADBannerSize  {
	BANNER               = 1, // 320x50
	SMART_BANNER         = 2, // Screen width x 32|50|90
	FULL_BANNER          = 3, // 468×60
	LEADERBOARD          = 4, // 728×90
	MEDIUM_RECTANGLE     = 5, // 300x250
}
