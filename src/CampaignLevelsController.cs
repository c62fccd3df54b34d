using UnityEngine;

/// <summary>
/// The campaign map: its buttons pick an unlocked level and a difficulty for the loading screen
/// and the battle. normalCompleted tells whether the picked level was won on Normal or Hard, which
/// Hard needs.
/// </summary>
public class CampaignLevelsController : MonoBehaviour {

	
	public bool normalCompleted = false;

    void Start()
    {
        
    }
	
	void Update () {
	
	}

	public void SelectLevel(int level)
	{
		if (IsUnlocked(level))
		{
			PlayerData.ActualSelectedLevel = level;
			normalCompleted = PlayerData.LevelToDifficulty[level] == GameDifficulty.Normal || PlayerData.LevelToDifficulty[level] == GameDifficulty.Hard;
			if (!normalCompleted && PlayerData.levelDifficulty == GameDifficulty.Hard)
			{
				PlayerData.levelDifficulty = GameDifficulty.Normal;
			}
		}
	}

	/// <summary>
	/// Takes GameDifficulty numbers: Easy 1, Normal 2, Hard 3.
	/// </summary>
	public void SelectDifficulty(int difficulty)
	{
		if ((GameDifficulty)difficulty != GameDifficulty.Hard || normalCompleted)
		{
			PlayerData.levelDifficulty = (GameDifficulty)difficulty;
		}
	}

	/// <summary>
	/// A win raises playerGameLevel to the next campaign level; the extra levels open one by one,
	/// from the records TowerScript keeps of them. The "Campaign Missions" purchase opens them all.
	/// </summary>
	bool IsUnlocked(int level)
	{
		if (PlayerData._MicroMap || (level <= PlayerData.playerGameLevel && level <= 26))
		{
			return true;
		}
		if (level <= 29)
		{
			return PlayerData.specialGameLevel1 >= level - 1;
		}
		return PlayerData.specialGameLevel2 >= level - 1;
	}
}
