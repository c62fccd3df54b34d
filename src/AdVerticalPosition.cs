/*
 * Vertical placement for an ad: centered (0), top (1) or bottom (2).
 */
using UnityEngine;

public enum AdVerticalPosition  {
	CENTER_VERTICAL 	= 0,
	TOP 				= 1,
	BOTTOM				= 2,
}
