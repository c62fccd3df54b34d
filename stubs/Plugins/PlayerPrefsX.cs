// Stand-in for the community PlayerPrefsX script (not its code): bools kept as PlayerPrefs ints, 1 for true.
using UnityEngine;

public static class PlayerPrefsX {

	public static bool SetBool(string name, bool value) {
		PlayerPrefs.SetInt(name, value ? 1 : 0);
		return true;
	}

	public static bool GetBool(string name) {
		return PlayerPrefs.GetInt(name, 0) == 1;
	}

	public static bool GetBool(string name, bool defaultValue) {
		return PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) == 1;
	}
}
