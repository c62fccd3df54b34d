/*
 * Sets up a unit at start. It publishes its imTara flag through a shared static and caches its
 * Animator. It also renames its object to "Unit", which is the name WeaponScript.Attack looks up
 * to switch on the isShooting animation.
 */
using UnityEngine;

public class UnitScript : MonoBehaviour {

	public Animator unitAnimator;
	public bool imTara;
	public static bool publicImTara;

	// Use this for initialization
	void Start()
	{
		publicImTara = imTara;
		unitAnimator = GetComponent<Animator> ();

		gameObject.name = "Unit";
		if(Application.loadedLevelName == "EndlessMode4")
		{
			gameObject.GetComponentInParent<RectTransform> ().localScale = new Vector3(0.11f, 0.11f, 1f);
		}

	}

	// Update is called once per frame
	void Update () {
	
	}

	void StopShooting()
	{
		unitAnimator.SetBool ("isShooting", false);
	}
}
