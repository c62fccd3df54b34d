/*
 * Fills the loading screen shown before a mission. On Start it loads the background sprite and
 * picks the briefing text for PlayerData.ActualSelectedLevel, then writes that text into the
 * object named LoadingSceneText. The chosen text is kept in actualText, so HideText can blank the
 * label and later put it back, switching with each call. ContinueButton then loads the scene whose
 * name is "Level" followed by the same level number. Every UI access finds its object by name with
 * GameObject.Find, so the scene must contain LoadingSceneText and BG_image with Text and Image
 * components.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {
	
	/// <summary>
	/// Briefing for the selected level, set by SetLevelText in Start and used by HideText to
	/// restore the label. It stays null if the level number has no matching case.
	/// </summary>
	private string actualText;
	/// <summary>
	/// Starts true because Start shows the text. HideText flips it on each call, so the first press
	/// hides the text and the second shows it again.
	/// </summary>
	private bool textIsActive = true;
	
	/// <summary>
	/// This is a toggle, not a one-way hide. While textIsActive is true the label is emptied;
	/// otherwise it is refilled from actualText, so the briefing comes back after any number of
	/// presses.
	/// </summary>
	public void HideText()
	{
		if (TextIsActive())
		{
			// If no object named LoadingSceneText exists, Find returns null and the GetComponent
			// call throws.
			GameObject.Find("LoadingSceneText").GetComponent<Text>().text = string.Empty;
			textIsActive = false;
		}
		else
		{
			// Restores the stored briefing. If actualText is null, the label is set to null as
			// well.
			GameObject.Find("LoadingSceneText").GetComponent<Text>().text = actualText;	
			textIsActive = true;
		}
	}
	
	/// <summary>
	/// Scene names follow the pattern Level plus number. For example, ActualSelectedLevel 7 loads
	/// the scene "Level7", so that scene must be in the build settings for the load to work.
	/// </summary>
	public void ContinueButton()
	{
		Application.LoadLevel("Level" + PlayerData.ActualSelectedLevel);
	}

	bool TextIsActive()
	{
		return textIsActive;
	}
	/// <summary>
	/// Order matters here: SetLevelText must run before the label is written. Otherwise actualText
	/// is still null and the label gets no briefing.
	/// </summary>
	void Start () {
	// Both helpers receive the same static level number, read from PlayerData when Start runs.
	SetLevelImage(PlayerData.ActualSelectedLevel);
	SetLevelText (PlayerData.ActualSelectedLevel);
	GameObject.Find("LoadingSceneText").GetComponent<Text>().text = actualText;
	}
	
	/// <summary>
	/// Maps level numbers 1 to 30 to fixed briefing strings that mix story paragraphs and gameplay
	/// tips. The \n inside a string starts a new line under the mission title.
	/// </summary>
	private void SetLevelText(int level)
	{
		// A level with no case, such as 0 or 31, matches nothing and leaves actualText unchanged.
		// On a fresh load that value is null.
		switch(level)
		{
			case 1:
			// These strings are displayed exactly as written, so editing them changes only the
			// on-screen briefing.
			actualText = "Mission 1: Out of the Castle \nThe non-stop evolution of humankind in year 1019 of our era brought them into the lack of resources. In order to become more advanced and to survive in this world, humans had to start searching for resources hidden across the land. They discovered distant mountains, which contained very rare crystal resources, that humans started to use in many forms. The current king - Conrad II sent troops and miners into the mountains to gather crystals and bring them back to the castle. One day the soldier returned from mountains saying that all other men were killed by unknown creatures that came from inside the mountain. The monsters spread across the land and he was the only survivor. The king quickly assembled a small army and went to see by himself what happened in the mountains in order to protect his people. He didn't knew that the monsters already took over the entire continent, so shortly after he departed, he encountered first enemies on his way.";
			break;
			case 2:
			// Several briefings add a General Tip after a line break. Keep the \n so the tip stays
			// on its own line.
			actualText = "Mission 2: The Plains \nAfter the first fight one thing was for sure - the monsters were attacking in huge numbers. At least they were not resistant to arrows and easily killed by Kingdom's archers.\nGeneral Tip: To play on hard mode, you must finish the level on normal difficulty first";
			break;
			case 3:
			actualText = "Mission 3: Fire and Ants \nThe small bugs were just the beginning. The monster horde had some more scary beasts - soldiers had to find more strategic approach to kill four legged mutated ants - fire arrows worked like a charm.\nGeneral Tip: You can unlock new units to buy in shop with more progression in the Campaign Mode";
			break;
			case 4:
			actualText = "Mission 4: Winter came \nA month has passed since king Conrad II left the castle. Just as he thought before, the winter came quite quick this year. The king ordered his men to march along the road going to the Adara Mountains, lying just in the center of the continent. The king believed that it would be safer to travel along the mountains road, as the plains all around him are crawling with monsters. He knew that he must get to the Kalaha bridge on the south of continent to get to the other side, as the mountains are not crossable during winter.";
			break;
			// Case 6 is listed before case 5, which has no effect because each case is matched by
			// its value. Level 5 still gets the Mission 5 text.
			case 6:
			actualText = "Mission 6: Out in the cold \nDuring our campaign we noticed that evolved small bugs - as we call the green crawling bugs are resistant to our poisoning arrows. These bugs come from the mountain were we gathered our crystals. I think they have some sort of connection to them. Winter this year is very cold, I have hoped that monsters will not survive in this weather. I was wrong. \n- Day 36 of campaign, King's Jurnal.";
			break;
			case 5:
			actualText = "Mission 5: Death from above \nKing's army reached the border of snow plains. Just a few more hours and they will reach the mountain pass. When king Conrad II and his army marched on, they found out that there are different types of monsters awaiting near the mountains. On these snowy plains king's army was attacked by the flying enemies that they named antlions. Will the king make it through to the Kalaha bridge? \nGeneral Tip: Want to buy Spikes or Gold Scavenger skill? You will need to have some other upgrades bought to be able to buy them. Doesn't really matter which ones.";
			break;
			case 7:
			actualText = "Mission 7: Taking a break \nThe king made it to the mountain road. Being tired after battling many of the monsters on his way here, he decided to take two days of break in the nearest watchtower. Unfortunately there was no time to rest as they were attacked by the monsters first thing in the morning";
			break;
			case 8: 
			actualText = "Mission 8: On the mountain trail \nNewly encountered enemies that we call the 'Antlions' seem to have some special ability that allows them to shoot a beam that is freezing our soldiers, making them slower for a short time. It's something we never saw before. Time to develop some better armor - something more resistant to the slowing effects of Antlions. \n- Day 43 of campaign, King's Jurnal";
			break;
			case 9:
			actualText = "Mission 9: Leaving Adara Mountains \nGeneral Tip: Black and Crystal Towers are really worth your money - both towers have special effects, that will aid you in your battle";
			break;
			case 10:
			actualText = "Mission 10: Spring break \nAfter a very exhausting voyage through the Adara Mountains pass during winter the king made it to the cliffs. Spring came, so the weather will be now a friend to the king and his soldiers. Not much more left until they will reach the Kalaha bridge connecting the two parts of the land. During the trip king encountered much more stronger creatures, so he started to be afraid of what he will meet in the mountains that he is going to.";
			break;
			case 11:
			actualText = "Mission 11: Battle of the brige \nThe king finally reached the Kalaha bridge. As he thought it will be not easy to cross it. Enemy forces are really strong here. Never before seen creatures seem powerfull so the battle of the bridge will be a fierce one. The king is aware that he already lost many great men in this quest, but the enemy invasion must be stopped at all cost. Let's win this battle - shouted the king Conrad II just before entering the bridge.";
			break;
			case 12:
			actualText = "Mission 12: Battle of the brige 2nd round \n You can use Rain of Arrows special ability to quickly wipe out entire wave of monsters. Just remember to buy it again after using it.";
			break;
			case 13:
			actualText = "Mission 13: Doubts \nKing Conrad II made it through the bridge but the loss of men was great. There was no more than half of his troops left. Still they managed to beat more than a half way to the Talahi Mountains, from where the vicious monsters emerged. Having no clue what happened there the King started losing faith in his campaign. Because even if he will make it to the mountains he might not be able to stop these monsters from spreading into the land.";
			break;
			case 14:
			actualText = "Mission 14: The Shadow Forest \nGeneral Tip: You can always switch back to your previously bought tower or unit if you want to - just go to shop, select the tower/unit you want and press 'Set' button";
			break;
			case 15:
			actualText = "Mission 15: Deep in the woods \nGeneral Tip: If you still have problems aiming at monsters try buying Spikes skill from shop - they will damage some of the incoming monsters before they are destroyed";
			break;
			case 16:
			actualText = "Mission 16: Execute the Executor \nA day passed since the king entered the Shadow Forest. Experienced in taking out monsters the soldiers had no problem in moving further. Not so much left till they reach the Talahi Mountains. But the king noticed a big shadow in the forest. It was a never before seen type of monster. Will the king and his men survive the encounter with the creature?";
			break;
			case 17:
			actualText = "Mission 17: Lurking in the dark \nGeneral Tip: Low on gold? Buy 'Gold Scavenger' skill form shop and upgrade it to level 5 to earn lots of gold each stage";
			break;
			case 18:
			actualText = "Mission 18: Darkest places \nGeneral Tip: Spearman class unit have a special skill, that archers don't have - exploding spears. These spears can deal really heavy damage, but on the other hand, archers can shoot three arrows at once";
			break;
			case 19:
			actualText = "Mission 19: Out of the shadows \nGeneral Tip: You can still shoot enemies when they are blocked with Ice Wall special ability. Try using a combination of Ice Wall to stop enemies and burn them with Flame Floor special ability";
			break;
			case 20:
			actualText = "Mission 20: Nearly there\nKing Conrad II made it out of the woods and he was able to see the great Talahi Mountains before him. Moving near the coast will be safer for the army.";
			break;
			case 21:
			actualText = "Mission 21: The foot of the mountain \nKing's troops finally reached the Talahi Mountains. Now the only thing is to find the actual entrance leading inside, so it's time to explore the mountain pass. King and his men are almost there...";
			break;
			case 22: 
			actualText = "Mission 22: Eye to eye \nBeing so close to the destination of this campaign, king Conrad II knew that it will only get harder each day. During normal extermination of monster horde king's men suddenly heard heavy footsteps. What they saw was really frightening. But it was too late to go back, so the king and his men had to face the mighty creature eye to eye.";
			break;
			case 23:
			actualText = "Mission 23: Calm before the storm \nGeneral Tip: Level 5 Crystal Tower with Repair Crew skill will be the key to completing the most challenging stages on hard difficulty. Defeating monsters on hard difficulty gives you more gold than playing on normal difficulty.";
			break;
			case 24:
			actualText = "Mission 24: Survival of the fittest \nFinal showdown is about to begin. This is the goal of the whole campaign - king and his men came to slay all the monsters here and free this land from monster outbreak. The big monster Rhadamanthys will surely be waiting for them for the final battle. Will they be able to stop the monsters?";
			break;
			case 25:
			// Mission 25 follows the final-showdown text of 24. Missions 26 to 30 are described in
			// their own texts as additional challenges.
			actualText = "Mission 25: Unexpected battle \nSo much has happened in that cave - monsters were slain, Rhadamanthys was killed by an unknown alien and king's army was decimated. One last thing left to do - king Conrad II will duel the alien warrior Raanan. \nDid the king made a grave mistake by attacking the newcomer?";
			break;
			case 26:
			actualText = "Mission 26: Looking for more gold \nGeneral Tip - try to complete these additional missions to earn more gold to spend in the in-game shop";
			break;
			case 27:
			actualText = "Mission 27: Before the gold mine \nTry yourself in this additional challenge - you can damage your enemies with only non-elemental weapons. Fire, ice and poison effects will be no help to you";
			break;
			case 28:
			actualText = "Mission 28: The secret it holds \nGeneral Tip: Try to beat this level on hard difficulty - maybe something good will unlock in shop";
			break;
			case 29:
			actualText = "Mission 29: Remote island \nIn this stage you can damage incoming monsters using only elemental type weapons - normal spears and arrows have no effect here.";
			break;
			case 30:
			// Level 30 is the highest case. Any higher level takes the no-match path described at
			// the switch.
			actualText = "Mission 30: The gathering \nTest your might with this final challenge";
			break;
		}
	}
	
	/// <summary>
	/// Loads the sprite named loading_background1 from a Resources folder, the same asset whatever
	/// level is passed. Resources.Load returns null when no such asset exists, and the as Sprite
	/// cast yields null for a non-sprite asset. In either case the Image shows no sprite.
	/// </summary>
	private void SetLevelImage(int level)
	{
		GameObject.Find("BG_image").GetComponent<Image>().sprite = Resources.Load("loading_background1", typeof(Sprite)) as Sprite;	
	}
}
