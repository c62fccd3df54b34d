/*
 * Message delivery mode, with reliable as 0 and unreliable as 1.
 */
using UnityEngine;

public enum GP_RTM_MessageType  {
	Reliable = 0,
	Unreliable = 1
}
