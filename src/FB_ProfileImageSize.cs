/*
 * Lowercase profile image sizes, implicitly numbered 0 to 3 in declared order.
 */
using UnityEngine;

public enum FB_ProfileImageSize  {
	large,
	normal,  
	small,   
	square  
}
