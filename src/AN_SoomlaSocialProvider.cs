/*
 * Four social network providers, numbered from 1 rather than 0.
 */
using UnityEngine;

public enum AN_SoomlaSocialProvider  {
	FACEBOOK     = 1,
	TWITTER      = 2,
	GOOGLE       = 3,
	INSTAGRAM    = 4
}
