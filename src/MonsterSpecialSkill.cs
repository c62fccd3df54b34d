using UnityEngine;
using System.Collections;

/// <summary>
/// A monster's freeze beam: it slows the player's weapon through WeaponScript's statics for
/// freezeTime seconds. The boss raises bossFreezeBeam; a beam shooter's attack animation calls
/// FreezeBeam directly.
/// </summary>
public class MonsterSpecialSkill : MonoBehaviour {

	public static bool bossFreezeBeam;
	public int freezeTime = 3;

	void Update ()
	{
		if (bossFreezeBeam)
		{
			bossFreezeBeam = false;
			FreezeBeam();
		}
	}

	/// <summary>
	/// Each freeze adds one to the counter and clears freezeActive, so WeaponScript starts one
	/// timer for it; only the last timer to end unfreezes the weapon.
	/// </summary>
	public void FreezeBeam()
	{
		FreezeBeamEffect beam = GetComponent<FreezeBeamEffect>();
		if (beam != null)
		{
			beam.ActivateBeam();
		}
		WeaponScript.freezeTime = freezeTime;
		WeaponScript.freezeCounter++;
		WeaponScript.freezeActive = false;
		WeaponScript.imFreeze = true;
		StartCoroutine(HideBeamAfterTime(beam, freezeTime));
	}

	IEnumerator HideBeamAfterTime(FreezeBeamEffect beam, int seconds)
	{
		yield return new WaitForSeconds(seconds);
		if (beam != null)
		{
			beam.DeactivateBeam();
		}
	}
}
