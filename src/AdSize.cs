/*
 * Five ad size choices numbered 0 to 4, from basic banner to smart banner.
 */
using UnityEngine;

public enum AdSize  {
	BANNER           = 0,
	IAB_MRECT        = 1,
	IAB_BANNER       = 2,
	IAB_LEADERBOARD  = 3,
	SMART_BANNER     = 4
}
