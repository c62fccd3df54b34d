/*
 * A singleton that survives scene changes and loads scenes either by name or by reloading the
 * current scene's name.
 */
using UnityEngine;

public class SALevelLoader : SA_Singleton<SALevelLoader> {
	
	private Texture2D bg;


	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	public void LoadLevel(string name) {
		Application.LoadLevel(name);
	}

	public void Restart() {
		Application.LoadLevel(Application.loadedLevelName);
	}

	
}
