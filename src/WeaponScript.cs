/*
 * Drives the player's firing from the object named "Shot". Attack lets a shot through only when
 * all of these hold: no freeze, cooldown expired, game not stopped, mouse away from the menu
 * areas, and no spell pending. It then counts the shot in PlayerData and fires one, two or three
 * projectiles. Each projectile is spawned by a coroutine after arrowInstDelay seconds, using the
 * static shotPrefab chosen in Start. Update runs the cooldown down and starts the freeze effect.
 * The menu methods pause through Time.timeScale and PlayerData.pauseIsOn, or reset state and load
 * another scene.
 */
using UnityEngine;
using System.Collections;

public class WeaponScript : MonoBehaviour
{

	//--------------------------------
	// 1 - Designer variables
	//--------------------------------
	public float arrowInstDelay;
	/// <summary>
	/// Toggled by MenuIsOn; while true, MouseIsOnMenuLabel blocks a larger screen area.
	/// </summary>
	private bool menuIsOn;
	public GameObject mainMenu;

	/// <summary>
	/// Seconds between shots. Attack copies it into shootCooldown and Update subtracts deltaTime,
	/// so 0.3 at 60 fps blocks about 18 frames.
	/// </summary>
	public float shootingRate = 0.3f;
	private float shootCooldown;
	private Transform shotTransform;
	private PlayerSkills playerSkills;
	private float tempShootingRate;
	private float startShootingRate;
	private float arrowStartShootDelay;
	/// <summary>
	/// Static, so every instance shares it; each projectile coroutine overwrites it with the aim
	/// angle when it starts.
	/// </summary>
	public static float publicShotAngle;
	/// <summary>
	/// Static and set by Start, so the most recent Start decides the prefab for all instances and
	/// for coroutines still waiting.
	/// </summary>
	public static Transform shotPrefab;
	public static bool freezeActive;
	/// <summary>
	/// While true, Update calls ImFreeze every frame and Attack refuses to fire.
	/// </summary>
	public static bool imFreeze;
	public static float freezePercent;
	/// <summary>
	/// StopFreezeAfterTime decrements it after each wait and ends the freeze only when it reads 1
	/// before that decrement.
	/// </summary>
	public static int freezeCounter;
	public static int freezeTime;

	private Vector3 lookPosition;
	private Vector3 mousePosition;

	//--------------------------------
	// 2 - Cooldown
	//--------------------------------
	public bool CanAttack 
	{
		get 
		{
			// Update stops subtracting once the value is at or below zero, so it can end slightly
			// negative (0.01 - 0.016 = -0.006) and still count as ready.
			return shootCooldown <= 0f;
		}
	}

	//--------------------------------
	// 3 - Shooting from another script
	//--------------------------------
	public void Attack(bool isEnemy)
	{
		// Only the object named "Shot" acts; on any other object the call does nothing, and the
		// spell flags are not cleared either.
		if(transform.name ==  "Shot")
		{
			if (!imFreeze && CanAttack && !TowerScript.gameIsStoped && !MouseIsOnMenuLabel() && !SpellActivated())
			{
				// Depends on UnitScript.Start having renamed its object to "Unit". If no such
				// object exists, Find returns null and GetComponent throws.
				UnitScript mojUnit = GameObject.Find ("Unit").GetComponent<UnitScript> ();
				mojUnit.unitAnimator.SetBool ("isShooting", true);
				PlayerData.Shots++;
				PlayerData.ShotsEndless++;
				PlayerData.friendlyMonsterAttackNumber++;
				// Cycles the flag as the counter rises: 1 gives false, 2 gives true, 3 gives
				// false. Above 3 the flag keeps its last value.
				if (PlayerData.friendlyMonsterAttackNumber == 1)
					PlayerData.friendlyMonsterAttackTypeChange = false;
				else if (PlayerData.friendlyMonsterAttackNumber == 2)
					PlayerData.friendlyMonsterAttackTypeChange = true;
				else if (PlayerData.friendlyMonsterAttackNumber == 3) {
					PlayerData.friendlyMonsterAttackTypeChange = false;
				}

				// The cooldown restarts once per Attack, not once per projectile, so a double or
				// triple burst costs one cooldown.
				shootCooldown = shootingRate;
				// Triple Arrows applies only to archers and takes priority over Double Arrows and Double Spears.
				if(playerSkills.DoIHaveThisSkill((int)SkillType.TripleArrows) && PlayerActiveSkills.publicUnitCategory == UnitCategory.Archer)
				{
					TrippleArrow(isEnemy);
				}
				else if(playerSkills.DoIHaveThisSkill((int)SkillType.DoubleArrows) || playerSkills.DoIHaveThisSkill((int)SkillType.DoubleSpears))
				{
					// Unlike the triple branch, this one has no unit category check, so either
					// skill doubles shots for any unit.
					DoubleArrow(isEnemy);
				}
				else
				{
					Shot(isEnemy, 0);
				}
			}
			// Cleared on every Attack on the Shot object, fired or not. A set spell flag therefore
			// suppresses only the next Attack call.
			PlayerAbilities.flameFloorActivation = false;
			PlayerAbilities.iceWallActivation = false;
		}
	}

	/// <summary>
	/// With the menu open, &amp;&amp; binds tighter than ||. At 1920x1080 this blocks x &gt; 1440
	/// together with y &gt; 540, and it blocks y &gt; 972 anywhere. Integer division rounds each
	/// fraction down.
	/// </summary>
	private bool MouseIsOnMenuLabel()
	{
		if (menuIsOn) 
		{
			if (Input.mousePosition.x > Screen.width - (Screen.width/4) && Input.mousePosition.y > Screen.height - (Screen.height/2) || Input.mousePosition.y > (Screen.height - (Screen.height / 10))) {
				return true;
			}
			return false;
		}

		// With the menu closed, only the top tenth is blocked; at height 1080 that is y > 972.
		if (Input.mousePosition.y > (Screen.height - (Screen.height / 10))) 
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Toggles the pause. A timeScale of 0 stops deltaTime and scaled WaitForSeconds, so both the
	/// cooldown and any pending projectile coroutines hold until unpause.
	/// </summary>
	public void MenuIsOn()
	{
		if (!menuIsOn)
		{
			menuIsOn = true;
			PlayerData.pauseIsOn = true;
			mainMenu.SetActive (true);
			Time.timeScale = 0f;
		} 
		else
		{
			menuIsOn = false;
			PlayerData.pauseIsOn = false;
			mainMenu.SetActive (false);
			Time.timeScale = 1f;
		}
	}

	public void MenuIsOffRestart()
	{
			// Time.timeScale is global and survives scene loads, so it is reset before reloading;
			// otherwise the reloaded level would start frozen.
			Time.timeScale = 1f;
			menuIsOn = false;
			PlayerData.pauseIsOn = false;
			mainMenu.SetActive (false);
			// These static counters would otherwise carry their values into the reloaded level,
			// because statics persist across scene loads.
			PlayerData.Shots = 0;
			PlayerData.EnemysKilled = 0;
			PlayerData.hittedEnemys = 0;
			TowerScript.coins = 0;
			TowerScript.points = 0;
			// Reloads the current scene by index.
			Application.LoadLevel(Application.loadedLevel);
	}

	public void MenuIsOffExitStage()
	{	
		// The exit methods reset the pause state the same way but keep the counters. They load
		// CampaignMap or MainMenu respectively.
		Time.timeScale = 1f;
		menuIsOn = false;
		PlayerData.pauseIsOn = false;
		mainMenu.SetActive (false);
		Application.LoadLevel ("CampaignMap");
	}

	public void MenuIsOffExitEndless()
	{	
		Time.timeScale = 1f;
		menuIsOn = false;
		PlayerData.pauseIsOn = false;
		mainMenu.SetActive (false);
		Application.LoadLevel ("MainMenu");
	}

	// Use this for initialization
	void Start()
	{
		// Clears any pause left over from a previous scene.
		Time.timeScale = 1f;
		// Saves the configured delay so the freeze logic can restore it later.
		arrowStartShootDelay = arrowInstDelay;
		startShootingRate = shootingRate;

		playerSkills = new PlayerSkills ();

		// Relies on UnitType order: archers up to GoldenArcher, spearmen up to BlackSpearman, then acid.
		if (PlayerData.myActualUnit <= UnitType.GoldenArcher) 
		{
			shotPrefab = Resources.Load ("Weapons/NormalArrow", typeof(Transform)) as Transform;
		}
		else if (PlayerData.myActualUnit > UnitType.GoldenArcher && PlayerData.myActualUnit <= UnitType.BlackSpearman) 
		{
			shotPrefab = Resources.Load ("Weapons/NormalSpear", typeof(Transform)) as Transform;
		}
		else 
		{
			shotPrefab = Resources.Load ("Weapons/NormalAcid", typeof(Transform)) as Transform;
		}
		// A zero cooldown lets the first Attack fire immediately.
		shootCooldown = 0f;
		// Sets the shared projectile speed multiplier from the current skills before any shot is
		// fired.
		ShootingRate ();
		imFreeze = false;
		// These statics persist across scene loads, so stale freeze, stop and spell states are
		// cleared here.
		TowerScript.gameIsStoped = false;
		PlayerAbilities.flameFloorActivation = false;
		PlayerAbilities.iceWallActivation = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if(transform.name ==  "Shot")
		{
			// Decrements only while positive; CanAttack treats zero or below as ready.
			if (shootCooldown > 0) 
				shootCooldown -= Time.deltaTime;
			if(imFreeze == true)
			{
				ImFreeze ();
			}
		}
	}

	private bool SpellActivated()
	{
		if(PlayerAbilities.flameFloorActivation == true || PlayerAbilities.iceWallActivation == true)
		{
			return true;
		}
		return false;
	}

	void ImFreeze()
	{
		// On the first call of a freeze, this shows the IceEffect particles, adds 1 second to
		// arrowInstDelay, marks the freeze active and starts the timer. On later calls, while
		// freezeActive is true, it sets arrowInstDelay back to the saved value.
		if(freezeActive == false)
		{
			GameObject.Find("IceEffect").GetComponent<ParticleSystem>().renderer.enabled = true;
			arrowInstDelay ++;
			freezeActive = true;
			StartCoroutine(StopFreezeAfterTime(freezeTime));
		}
		else
		{
			arrowInstDelay = arrowStartShootDelay;
		}

	}
	
	/// <summary>
	/// Waits in scaled time, so a pause extends it. With two overlapping freezes the counter is 2:
	/// the first timer drops it to 1 without unfreezing, and the second sees 1, ends the freeze and
	/// drops it to 0.
	/// </summary>
	IEnumerator StopFreezeAfterTime(int seconds)
	{
		yield return new WaitForSeconds (seconds);
		if(freezeCounter == 1)
		{
			imFreeze = false;
			arrowInstDelay = arrowStartShootDelay;
			GameObject.Find("IceEffect").GetComponent<ParticleSystem>().renderer.enabled = false;
		}
		freezeCounter --;
	}
	
	IEnumerator WaitForSec(int seconds)
	{
		yield return new WaitForSeconds (seconds);
	}

	
	/// <summary>
	/// The second projectile gets modifier 20, which spawns it 20 units higher and rotates it by 20
	/// degrees.
	/// </summary>
	void DoubleArrow(bool isEnemy)
	{
		Shot(isEnemy, 0);
		Shot(isEnemy, 20);
	}

	/// <summary>
	/// Spreads three projectiles at -20, 0 and 20 units and degrees.
	/// </summary>
	void TrippleArrow(bool isEnemy)
	{
		Shot(isEnemy,-20);
		Shot(isEnemy, 0);
		Shot(isEnemy, 20);
	}

	/// <summary>
	/// The archer check comes first, then the spearman check. For example, LighterArrows at level 3
	/// for an archer gives 1.5, LighterSpears at level 5 for a spearman gives 2. A level outside 1
	/// to 5, or no matching skill, gives 1.
	/// </summary>
	void ShootingRate()
	{
		if (playerSkills.DoIHaveThisSkill ((int)SkillType.LighterArrows) && PlayerActiveSkills.publicUnitCategory == UnitCategory.Archer) 
		{
			switch (PlayerData.skillsLevel [(int)SkillType.LighterArrows]) 
			{
			case 1:
				MovementScript.publicArrowSpeedModyficator = 1.15f;
				break;
			case 2:
				MovementScript.publicArrowSpeedModyficator = 1.3f;
				break;
			case 3:
				MovementScript.publicArrowSpeedModyficator = 1.5f;
				break;
			case 4:
				MovementScript.publicArrowSpeedModyficator = 1.65f;
				break;
			case 5:
				MovementScript.publicArrowSpeedModyficator = 1.8f;
				break;
			default:
				MovementScript.publicArrowSpeedModyficator = 1f;
				break;
			}
		}
		else if (playerSkills.DoIHaveThisSkill ((int)SkillType.LighterSpears) && PlayerActiveSkills.publicUnitCategory == UnitCategory.Spearman) 
		{
			switch (PlayerData.skillsLevel [(int)SkillType.LighterSpears]) 
			{
			case 1:
				MovementScript.publicArrowSpeedModyficator = 1.2f;
				break;
			case 2:
				MovementScript.publicArrowSpeedModyficator = 1.4f;
				break;
			case 3:
				MovementScript.publicArrowSpeedModyficator = 1.6f;
				break;
			case 4:
				MovementScript.publicArrowSpeedModyficator = 1.8f;
				break;
			case 5:
				MovementScript.publicArrowSpeedModyficator = 2f;
				break;
			default:
				MovementScript.publicArrowSpeedModyficator = 1f;
				break;
			}
			
		}
		else
			MovementScript.publicArrowSpeedModyficator = 1f;
	}

	/// <summary>
	/// Projects the cursor to a world point 10 units in front of the camera and takes the angle
	/// from this object to it. A cursor straight above gives 90 degrees; one straight to the left
	/// gives 180.
	/// </summary>
	float ShotAim()
	{
		Vector3 mousePosition = Input.mousePosition;

		mousePosition.z = 10f;
		Vector3 lookPosition = Camera.main.ScreenToWorldPoint (mousePosition);

		lookPosition -= transform.position;
		return Mathf.Atan2(lookPosition.y, lookPosition.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The aim is sampled when the coroutine starts, before the delay, so the recorded angle
	/// reflects the moment of the click rather than the moment of spawning.
	/// </summary>
	IEnumerator InstantiateArrowAfterTime(bool isEnemy, int arrowPositionModyficator, float seconds)
	{
		mousePosition = Input.mousePosition;
		lookPosition = Camera.main.ScreenToWorldPoint (mousePosition);
		publicShotAngle = ShotAim ();

		yield return new WaitForSeconds (seconds);

		// Uses whatever shotPrefab holds once the delay ends.
		shotTransform = Instantiate (shotPrefab) as Transform;

		shotTransform.position = transform.position;
		// The same modifier serves as a vertical offset in world units and as a z rotation in
		// degrees; for example, 20 spawns 20 units up and turned by 20 degrees.
		shotTransform.position += new Vector3 (0, arrowPositionModyficator, 0);
		shotTransform.eulerAngles += new Vector3 (0, 0, arrowPositionModyficator);
		
		ShotScript shot = shotTransform.gameObject.GetComponent<ShotScript> (); 
		if (shot != null) 
		{
			// Components are null-checked, so a prefab without ShotScript or MovementScript still
			// spawns, just without these settings.
			shot.isHit = isEnemy;
		}
		
		MovementScript move = shotTransform.gameObject.GetComponent<MovementScript> (); 
		if (move != null) 
		{
			// Direction is this object's right vector at spawn time, so it is the same for every
			// projectile in a burst.
			move.direction = transform.right;
		}

	}

	void Shot(bool isEnemy, int arrowPositionModyficator)
	{
		// Checked only when the shot is requested; a coroutine that is already waiting is not
		// cancelled by a later pause.
		if (!PlayerData.pauseIsOn) 
		{
			StartCoroutine(InstantiateArrowAfterTime(isEnemy, arrowPositionModyficator, arrowInstDelay));
		}
	}
}
