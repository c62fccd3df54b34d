/*
 * Gender values for ads: UNKNOWN 0, MALE 1 and FEMALE 2.
 */
using UnityEngine;

public enum AdGender  {
	UNKNOWN				= 0,
	MALE				= 1,
	FEMALE				= 2,
}
