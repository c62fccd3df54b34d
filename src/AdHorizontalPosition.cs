/*
 * Horizontal placement for an ad: centered (0), left (1) or right (2).
 */
using UnityEngine;

public enum AdHorizontalPosition  {
	CENTER_HORIZONTAL	= 0,
	LEFT 				= 1,
	RIGHT				= 2,
}
