/*
 * Selects one of three push notification services, numbered 0 to 2.
 */
using UnityEngine;

public enum AN_PushNotificationService  {
	Google     = 0,
	OneSignal  = 1,
	Parse	   = 2
}
