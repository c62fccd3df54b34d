using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Casts the special abilities from their battle buttons. Flame Floor and Ice Wall follow the
/// pointer while armed; the tap that disarms them (WeaponScript) leaves them where they are. Rain
/// of Arrows falls at once and is used up.
/// </summary>
public class PlayerAbilities : MonoBehaviour {

	public static bool flameFloorActivation;
	public static bool iceWallActivation;
	public static bool fireFloorIsEnded;
	public static bool iceWallAreDestroyed;
	public static bool playRoA;
	public static bool roaEndFightDisable;
	public static float IceWallHP;

	/// <summary>
	/// Seconds a placed flame floor burns.
	/// </summary>
	public float flameFloorTime = 10;
	public float iceWallStartHP = 50;

	private PlayerSkills playerSkills = new PlayerSkills();
	private GameObject flameFloor;
	private GameObject iceWall;
	private bool flameFloorPlaced;
	private bool iceWallPlaced;

	public void FlameFloor()
	{
		if (playerSkills.DoIHaveThisSkill((int)SkillType.FlameFloor) && flameFloor == null)
		{
			flameFloor = (GameObject)Instantiate(Resources.Load("Abilities/FlameFloor"), PointerPosition(), transform.rotation);
			flameFloorPlaced = false;
			fireFloorIsEnded = false;
			flameFloorActivation = true;
		}
	}

	public void IceWall()
	{
		if (playerSkills.DoIHaveThisSkill((int)SkillType.IceWall) && iceWall == null)
		{
			iceWall = (GameObject)Instantiate(Resources.Load("Abilities/IceWall"), PointerPosition(), transform.rotation);
			iceWallPlaced = false;
			IceWallHP = iceWallStartHP;
			iceWallAreDestroyed = false;
			iceWallActivation = true;
		}
	}

	/// <summary>
	/// Rain of Arrows is used up: it leaves the owned skills with its level back at 0, so it must
	/// be bought again.
	/// </summary>
	public void RainOfArrows()
	{
		if (playerSkills.DoIHaveThisSkill((int)SkillType.RainOfArrows) && !roaEndFightDisable)
		{
			CastRainOfArrows();
			PlayerData.myActualSkills.Remove(SkillType.RainOfArrows);
			PlayerData.skillsLevel[(int)SkillType.RainOfArrows] = 0;
			SaveAndLoad.SaveUpdateSkillsLevel((int)SkillType.RainOfArrows);
			SaveAndLoad.CheckLastVersion();
			GameObject.Find("RainOfArrows").GetComponent<Button>().interactable = false;
		}
	}

	/// <summary>
	/// The shots under the prefab fall on the monsters below it. In the duel the flag plays
	/// Conrad's animation; EndFightSystem clears it at its start, so elsewhere it has no effect.
	/// </summary>
	void CastRainOfArrows()
	{
		Instantiate(Resources.Load("Abilities/RainOfArrows"), transform.position, transform.rotation);
		EndFightSystem.roaIsActive = true;
	}

	void Update()
	{
		// The level-24 ending plays the rain once, without using up the skill.
		if (playRoA)
		{
			playRoA = false;
			CastRainOfArrows();
		}

		if (flameFloor != null && !flameFloorPlaced)
		{
			flameFloor.transform.position = PointerPosition();
			if (!flameFloorActivation)
			{
				flameFloorPlaced = true;
				StartCoroutine(BurnFlameFloor());
			}
		}

		if (iceWall != null && !iceWallPlaced)
		{
			iceWall.transform.position = PointerPosition();
			if (!iceWallActivation)
			{
				iceWallPlaced = true;
			}
		}

		if (iceWall != null && iceWallPlaced && IceWallHP <= 0)
		{
			iceWallAreDestroyed = true;
			Destroy(iceWall);
		}
	}

	IEnumerator BurnFlameFloor()
	{
		yield return new WaitForSeconds(flameFloorTime);
		fireFloorIsEnded = true;
		Destroy(flameFloor);
	}

	/// <summary>
	/// The world point under the pointer, on the scene's plane.
	/// </summary>
	Vector3 PointerPosition()
	{
		Vector3 mousePosition = Input.mousePosition;
		mousePosition.z = 10f;
		return Camera.main.ScreenToWorldPoint(mousePosition);
	}
}
