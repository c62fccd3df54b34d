/*
 * Room statuses 0 to 3, plus a default variant marker at -1.
 */
using UnityEngine;

public enum GP_RTM_RoomStatus : int {
	
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
}
