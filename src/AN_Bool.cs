/*
 * Two-value answer enum in which Yes is 0 and No is 1.
 */
using UnityEngine;

public enum AN_Bool  {
	Yes = 0,
	No  = 1
}
