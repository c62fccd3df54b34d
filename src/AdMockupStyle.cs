/*
 * Dark (0) or light (1) style for an ad mockup.
 */
using UnityEngine;

public enum AdMockupStyle  {
	DARK = 0,
	LIGHT = 1
}
