using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells what the player owns, from the lists in PlayerData, and sets up the battle's skill
/// buttons.
/// </summary>
public class PlayerSkills {

	public bool DoIHaveThisSkill(int skillTypeId) {
		return PlayerData.myActualSkills.Contains((SkillType)skillTypeId);
	}

	public bool DoIHaveThisOrBetterTower(int towerTypeId) {
		return PlayerData.towers.Contains(towerTypeId);
	}

	public bool DoIHaveThisOrBetterUnit(int unitTypeId) {
		return PlayerData.units.Contains(unitTypeId);
	}

	/// <summary>
	/// Each button stands for the skill its object is named after. An owned skill gets its icon,
	/// the active colour and a working button; the monster fires no shot skills, so the first four
	/// buttons are hidden for it.
	/// </summary>
	public void SetSkillsIcons(List<SkillType> skills, List<Button> buttons, Color32 notActive, Color32 active, UnitType unit) {
		for (int i = 0; i < buttons.Count; i++) {
			if (unit == UnitType.FriendlyMonster && i < 4) {
				buttons[i].gameObject.SetActive(false);
				continue;
			}

			SkillType skill = (SkillType)Enum.Parse(typeof(SkillType), buttons[i].name);
			Image icon = buttons[i].GetComponent<Image>();
			icon.sprite = Resources.Load("Skills/" + skill, typeof(Sprite)) as Sprite;

			if (skills.Contains(skill)) {
				icon.color = active;
				buttons[i].interactable = true;
			}
			else {
				icon.color = notActive;
				buttons[i].interactable = false;
			}
		}
	}
}
