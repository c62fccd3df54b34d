/*
 * Permission status, with granted as 0 and declined as 1.
 */
using UnityEngine;

public enum FB_PermissionStatus  {
	Granted = 0,	
	Declined = 1	
}
