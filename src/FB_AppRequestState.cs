/*
 * State of an app request, either pending (0) or deleted (1).
 */
using UnityEngine;

public enum FB_AppRequestState  {
	Pending = 0,
	Deleted = 1
}
