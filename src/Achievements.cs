/*
 * Tracks twelve achievements as static flags, saves them through SaveAndLoad, and shows them in
 * the UI and on Google Play. SetAchievementByName sets one flag, shows an unlock popup through
 * PlayerActions if the achievement was not already stored, and saves it. SetAchievements loads
 * saved state, then turns each earned icon green and reports it to GooglePlayManager.
 * ResetAchievementsIcons puts the icons back to a red mark and clears the flags. Icons are found
 * by GameObject name: "Achievement" plus the enum's integer value.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Achievements
{
	/// <summary>
	/// One flag per AchievementName value. SetAchievements reads these after loading to decide
	/// which icons turn green.
	/// </summary>
	public static bool endless,
		eaglesEye,
		youCallThatHard,
		itsNotOverYet,
		shopaholic,
		infiltrator,
		perfection,
		noMoreMonsters,
		ultimateTower,
		withSpearInHand,
		crystalPower,
		woodForTheWin;

	public static void SetAchievementByName(AchievementName achievementName)
	{
		// The stored value is read before this call saves anything, so the PlayerActions popup
		// fields are set only when the achievement was not already recorded. A repeat unlock still
		// sets the flag and saves again.
		if (!DoIHaveThisAchievement(achievementName))
		{
			PlayerActions.achievementName = achievementName;
			PlayerActions.showAchievementUnlock = true;
		}
			
		// There is no default case. A value not listed here changes no flag, but the save call
		// below still runs with it.
		switch (achievementName)
		{
		case AchievementName.Endless:
			
			endless = true;
			break;

		case AchievementName.EaglesEye:
			
			eaglesEye = true;	
			break;

		case AchievementName.YouCallThatHard:
			
			youCallThatHard = true;
			break;

		case AchievementName.ItsNotOverYet:
			
			itsNotOverYet = true;
			break;

		case AchievementName.Shopaholic:
			
			shopaholic = true;
			break;

		case AchievementName.Infiltrator:
			
			infiltrator = true;
			break;

		case AchievementName.Perfection:
			
			perfection = true;
			break;

		case AchievementName.NoMoreMonsters:
			
			noMoreMonsters = true;
			break;

		case AchievementName.UltimateTower:
			
			ultimateTower = true;
			break;

		case AchievementName.WithSpearInHand:
			
			withSpearInHand = true;
			break;

		case AchievementName.CrystalPower:
			
			crystalPower = true;
			break;

		case AchievementName.WoodForTheWin:
			
			woodForTheWin = true;
			break;
		}

	SaveAndLoad.SaveAchievements(achievementName);
	}


	/// <summary>
	/// Clears only the in-memory flags; no stored value is touched here.
	/// </summary>
	public static void ResetAchievementsStatics()
	{
		endless = false;
		eaglesEye = false;
		youCallThatHard = false;
		itsNotOverYet = false;
		shopaholic = false;
		infiltrator = false;
		perfection = false;
		noMoreMonsters = false;
		ultimateTower = false;
		withSpearInHand = false;
		crystalPower = false;
		woodForTheWin = false;
	}

	public static void SetAchievements()
	{
		// Loading comes before the flag checks so that they run against the loaded state.
		SaveAndLoad.LoadAchievements();

		if (endless)
		{
			SetGreenAchievement(AchievementName.Endless);

			// Each flag that is set is reported to Google Play on every call to SetAchievements,
			// not only the first time it becomes true.
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_ENDLESS");
		}

		if (eaglesEye)
		{
			SetGreenAchievement(AchievementName.EaglesEye);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_EAGLES_EYE");
		}

		if (youCallThatHard)
		{
			SetGreenAchievement(AchievementName.YouCallThatHard);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_YOU_CALL_THAT_HARD");
		}

		if (itsNotOverYet)
		{
			SetGreenAchievement(AchievementName.ItsNotOverYet);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_ITS_NOT_OVER_YET");
		}

		if (shopaholic)
		{
			SetGreenAchievement(AchievementName.Shopaholic);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_SHOPAHOLIC");
		}

		if (infiltrator)
		{
			SetGreenAchievement(AchievementName.Infiltrator);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_INFILTRATOR");
		}

		if (perfection)
		{
			SetGreenAchievement(AchievementName.Perfection);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_PERFECTION");
		}

		if (noMoreMonsters)
		{
			SetGreenAchievement(AchievementName.NoMoreMonsters);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_NO_MORE_MONSTERS");
		}

		if (ultimateTower)
		{
			SetGreenAchievement(AchievementName.UltimateTower);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_ULTIMATE_TOWER");
		}

		if (withSpearInHand)
		{
			SetGreenAchievement(AchievementName.WithSpearInHand);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_WITH_SPEAR_IN_HAND");
		}

		if (crystalPower)
		{
			SetGreenAchievement(AchievementName.CrystalPower);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_CRYSTAL_POWER");
		}

		if (woodForTheWin)
		{
			SetGreenAchievement(AchievementName.WoodForTheWin);

			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("ACHIEVEMENT_ID_WOOD_FOR_THE_WIN");
		}
	}

	public static void ResetAchievementsIcons()
	{
		Sprite redMarkSprite = Resources.Load("Achievements/redMark", typeof(Sprite)) as Sprite;
		
		// Gives the red-mark sprite to the objects named Achievement1 through Achievement12, then
		// clears the flags. Stored achievements are left as they are.
		for (int i = 1; i <= 12; i++)
		{
			GameObject.Find("Achievement" + i).GetComponent<Image>().sprite = redMarkSprite;
		}

		ResetAchievementsStatics();
	}

	static bool DoIHaveThisAchievement(AchievementName achievementName)
	{
		// Reads the bool stored under "Achievement" plus the enum's integer value, with false as
		// the default.
		if (PlayerPrefsX.GetBool("Achievement" + (int)achievementName, false))
		{
			return true;
		}

		return false;
	}

	static void SetGreenAchievement(AchievementName achievementName)
	{
		// The sprite path uses the enum's name and the object name uses its integer value. For
		// example, Endless loads Ach_Endless onto the object "Achievement" plus Endless's number.
		Sprite achievementSprite = Resources.Load("Achievements/Ach_" + achievementName, typeof(Sprite)) as Sprite;
		
		GameObject.Find("Achievement" + (int)achievementName).GetComponent<Image>().sprite = achievementSprite;
	}
}
