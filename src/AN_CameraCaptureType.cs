/*
 * Picks a thumbnail capture (0) or a full-size photo capture (1).
 */
using UnityEngine;

public enum AN_CameraCaptureType  {
	Thumbnail      = 0,
	FullSizePhoto  = 1
}
