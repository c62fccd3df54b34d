using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows the popup of a newly unlocked achievement (Achievements.SetAchievementByName raises it)
/// for popupTime seconds.
/// </summary>
public class PlayerActions : MonoBehaviour {

	public static AchievementName achievementName;
	public static bool showAchievementUnlock;
	public GameObject achievementPopup;
	public float popupTime = 3;

	void Update ()
	{
		if (showAchievementUnlock)
		{
			showAchievementUnlock = false;
			// The same sprite as the green icon of the main menu.
			achievementPopup.GetComponent<Image>().sprite = Resources.Load("Achievements/Ach_" + achievementName, typeof(Sprite)) as Sprite;
			achievementPopup.SetActive(true);
			// A newer unlock keeps the popup up for its own full time.
			StopCoroutine("HidePopupAfterTime");
			StartCoroutine("HidePopupAfterTime", popupTime);
		}
	}

	IEnumerator HidePopupAfterTime(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		achievementPopup.SetActive(false);
	}
}
