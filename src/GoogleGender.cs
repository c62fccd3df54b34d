/*
 * Gender values: Unknown 0, Male 1, Female 2.
 */
using UnityEngine;

public enum GoogleGender {
Unknown  = 0,
Male     = 1,
Female   = 2,
}
