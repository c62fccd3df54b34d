/*
 * Gender values start at 1, so a default-initialised field holds 0, which matches no name.
 */
using UnityEngine;

public enum FB_Gender : int  {
	Male  = 1,
	Female  = 2
}
