using UnityEngine;

public class MonsterSpecialSkill : MonoBehaviour {

	public static bool bossFreezeBeam;
}
