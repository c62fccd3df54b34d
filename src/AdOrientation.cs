/*
 * Ad orientation, with horizontal as 0 and vertical as 1.
 */
using UnityEngine;

public enum AdOrientation  {
	HORIZONTAL			= 0,
	VERTICAL			= 1,
}
