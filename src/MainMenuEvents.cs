/*
 * Button handlers for the menus. Most force a garbage collection with GC.Collect and then load a
 * scene by name. RestartLevel instead zeroes the static shot, kill and score counters in
 * PlayerData and TowerScript, then reloads the current scene index. On Start, when hasAdvert is
 * set, CheckAdvert copies a saved advert flag from PlayerPrefsX into PlayerData.
 */
using UnityEngine;
using System;
using System.Diagnostics;

public class MainMenuEvents : MonoBehaviour
{
	public SaveLoadSystem save = new SaveLoadSystem();
	public bool hasAdvert = false;
	void Start()
	{ if (hasAdvert)
		{ CheckAdvert();}

		}
	public void ChangeScene(string name)
	{
		GC.Collect();
		Application.LoadLevel(name);
	}

	public void StartSelectedScene()
	{
		GC.Collect();
		Application.LoadLevel("StoryScene");
	}

	public void NextScene()
	{
		GC.Collect();
		Application.LoadLevel("StoryScene");
	}

	public void RestartLevel()
	{
		PlayerData.Shots = 0;
		PlayerData.EnemysKilled = 0;
		PlayerData.hittedEnemys = 0;
		TowerScript.coins = 0;
		TowerScript.points = 0;
		
		Application.LoadLevel(Application.loadedLevel);
	}

	public void GoToMap()
	{
		GC.Collect();
		Application.LoadLevel("CampaignMap");
	}

	public static void loadLevel(string sceneName)
	{
		GC.Collect();
		Application.LoadLevel(sceneName);
	
	}
	
	public void TestMicro()
	{
		PlayerData._MicroArcher = true;
		PlayerData._MicroAdvert = true;
		PlayerData._MicroMap = true;
		PlayerData._MicroSpear = true;
		PlayerData._MicroTower = true;
		SaveAndLoad.SaveBools();
		UnityEngine.Debug.Log(PlayerData._MicroArcher + "Save: "  +  SaveAndLoad._SMicroArcher);
	}
	public void CheckAdvert()
	{
		// This only ever sets the flag to true; a stored false leaves PlayerData unchanged.
		if (PlayerPrefsX.GetBool("_SMicroAdvert") == true)
			PlayerData._MicroAdvert = true;
	}
}
