/*
 * Drives a scripted boss that walks in, runs a fixed timed attack-and-block sequence against the
 * player character, reacts to hits, and pauses for story text at half and zero health. Health
 * lives in the static staticHP so trigger handlers and other scripts can change it. Update copies
 * it into HP each frame and redraws the slider only when updateHP is raised. Static flags on
 * EndFightSystem, ConradScript and PlayerData gate movement and restarts. The sequence coroutine
 * is always started and stopped by its string name, which is what lets StopCoroutine reach it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaananScript : MonoBehaviour {

	public AudioClip audioConradOnHit;
	public AudioClip audioRaananAttack1;
	public AudioClip audioRaananAttack2;
	public AudioClip audioRaananBlock;
	public float HP;
	public Slider raananHpBar;
	public float raananWeakDMG;
	public float raananStrongDMG;
	public float bloodConradSystemDelay;
	public GameObject conradBloodSpawn;
	/// <summary>
	/// Shared health that hits subtract from. Awake seeds it from the inspector HP before Start
	/// scales it for difficulty.
	/// </summary>
	public static float staticHP;
	/// <summary>
	/// Static value set to 1 in Start, to 0.5 during each block step of RaananSystem, and back to 1
	/// on the attack that follows.
	/// </summary>
	public static float raananBlockModyficator;
	public Vector2 speed;
	public Vector2 direction;
	/// <summary>
	/// True only during the 3 second idle near the end of RaananSystem.
	/// </summary>
	public static bool isTired;
	/// <summary>
	/// Raised on every trigger entry. Update consumes it to redraw the bar, but only once the fight
	/// text has ended.
	/// </summary>
	public static bool updateHP;
	private AudioSource[] audioSource;
	private Animator raananAnimator;
	private float startRaananWeakDMG;
	private float startRaananStrongDMG;
	private Vector3 movement;
	/// <summary>
	/// Kept so MovementStart can restore the speed that MovementStop zeroes.
	/// </summary>
	private Vector2 startSpeed;
	private bool raananIsGoing;
	private bool raananSystemIsOn;
	private float maxHP;
	private bool halfHpHandled;
	private bool deathHandled;
	/// <summary>
	/// Keeps OnTriggerStay2D from stopping the sequence again on every frame the text is shown.
	/// OnTriggerEnter2D clears it when it starts a new run.
	/// </summary>
	private bool routineStoppedForText;
	private bool secondFazeRestarted;
	private bool setHP;
	private bool secondFaze;

	/// <summary>
	/// Runs before Start, so staticHP holds the inspector HP when DifficultyLevelStats scales HP
	/// and staticHP by the same factor, which keeps the two equal.
	/// </summary>
	void Awake(){

		staticHP = HP;
	
	}

	void Start () {

		// Must come before the slider and maxHP setup so both use the scaled value; e.g. HP 200 on
		// Hard at level 25 gives a bar maximum and maxHP of 400.
		DifficultyLevelStats ();

		raananHpBar.maxValue = HP;
		raananHpBar.value = HP;

		raananAnimator = GetComponent<Animator> ();
	
		raananBlockModyficator = 1f;

		startSpeed = speed;
		raananIsGoing = true; 

		maxHP = HP;

		// Cleared here so that only a later setting of this flag triggers the walk-and-restart
		// branch in Update.
		EndFightSystem.raananCanWalkAgian = false;

		// Three AudioSource components are indexed. Index 0 plays attacks and blocks, index 1 is
		// the walking sound whose volume MovementStart and MovementStop toggle, and index 2 plays
		// the hit sound in BloodEffect.
		audioSource = GetComponents<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {

		// staticHP owns the health; HP is only a per-frame copy used by the threshold checks
		// below.
		HP = staticHP;

		if (PlayerData.pauseIsOn == true) {

			MovementStop ();

		}

		if (EndFightSystem.textEnd == true) {

			if(updateHP==true){
				raananHpBar.value = HP;
				updateHP = false;
			}


			if (PlayerData.pauseIsOn == false) {

				Move ();

			}

			// Walking in ends when this object's x reaches the x of the object named
			// RaananCollider, which is looked up by name every frame.
			if (transform.position.x >= GameObject.Find ("RaananCollider").transform.position.x) {

				MovementStop ();

			}
		}

		// halfHpHandled makes this fire a single time; e.g. with maxHP 200 it triggers at 100 HP
		// or less.
		if (HP <= maxHP * 0.5f && halfHpHandled == false) {

			EndFightSystem.textBelow40Percent = true;

			StopCoroutine ("RaananSystem");
			ClearAnimations ();
			raananAnimator.SetBool ("isIdle", true);
			halfHpHandled = true;
	
		}

		// deathHandled makes this run once. Shot hits in OnTriggerEnter2D clamp staticHP at 1, so
		// those hits alone never reach this branch.
		if (HP <= 0f && deathHandled == false) {

			EndFightSystem.endText = true;

			StopCoroutine ("RaananSystem");
			ClearAnimations ();
			raananAnimator.SetBool ("isIdle", true);
			deathHandled = true;
		}

		// One-shot signal that is cleared right after being read. The sequence restarts only if
		// ConradScript.conradCanFight is already true.
		if (EndFightSystem.raananCanWalkAgian == true) {

			raananAnimator.SetBool ("isMoving", true);
			raananAnimator.SetBool ("isIdle", false);
			EndFightSystem.raananCanWalkAgian = false;

			if (ConradScript.conradCanFight == true) {
				StartCoroutine ("RaananSystem");
			}

		}

	}

	/// <summary>
	/// Fixed pattern of about 15.1 seconds: two weak hits, a 2 second block, a weak hit, two strong
	/// hits, a 1.5 second walk with direction reversed, another block, a strong hit, a 3 second
	/// tired idle, then a second reversal so the walk resumes in the original direction.
	/// raananSystemIsOn stops OnTriggerEnter2D from starting a second copy until the last line
	/// runs.
	/// </summary>
	IEnumerator RaananSystem(){

		raananSystemIsOn = true;
		raananIsGoing = false;

		MovementStop ();
		ClearAnimations ();

		//1

			audioSource[0].PlayOneShot (audioRaananAttack1);
			raananAnimator.SetBool ("isAttacking", true);
		if (ConradScript.conradCanFight == true) {

			// Each hit is scaled by the player's block value; e.g. raananWeakDMG 10 with
			// conradBlockModyficator 0.5 removes 5. The blood effect and hit sound follow after
			// bloodConradSystemDelay.
			ConradScript.staticHP -= raananWeakDMG * ConradScript.conradBlockModyficator;

			StartCoroutine ("BloodEffect");
		}

				// Set whether or not damage was dealt, so ConradScript is asked to refresh either
				// way.
				ConradScript.updateHP = true;
			yield return new WaitForSeconds(1);

		//2
		audioSource[0].PlayOneShot (audioRaananAttack1);
		raananAnimator.SetBool ("isAttacking", true);
		if (ConradScript.conradCanFight == true) {

			ConradScript.staticHP -= raananWeakDMG * ConradScript.conradBlockModyficator;

			StartCoroutine ("BloodEffect");
		}

		ConradScript.updateHP = true;
		yield return new WaitForSeconds(1);

		//3

		ClearAnimations ();

		audioSource[0].PlayOneShot (audioRaananBlock);
		raananAnimator.SetBool ("isBlocking", true);
		raananBlockModyficator = 0.5f;
		yield return new WaitForSeconds(2);

		//4

		ClearAnimations ();
		audioSource[0].PlayOneShot (audioRaananAttack1);
		raananAnimator.SetBool ("isAttacking", true);
		raananBlockModyficator = 1f;
		if (ConradScript.conradCanFight == true) {

			ConradScript.staticHP -= raananWeakDMG * ConradScript.conradBlockModyficator;

			StartCoroutine ("BloodEffect");
		}

		ConradScript.updateHP = true;
		yield return new WaitForSeconds(1);

		//5

		ClearAnimations ();
		audioSource[0].PlayOneShot (audioRaananAttack2);
		raananAnimator.SetBool ("isHeavyAttacking", true);
		if (ConradScript.conradCanFight == true) {

			ConradScript.staticHP -= raananStrongDMG * ConradScript.conradBlockModyficator;
			StartCoroutine ("BloodEffect");
		}

		ConradScript.updateHP = true;
		yield return new WaitForSeconds(1.2f);

		//6

		ClearAnimations ();
		audioSource[0].PlayOneShot (audioRaananAttack2);
		raananAnimator.SetBool ("isHeavyAttacking", true);
		if (ConradScript.conradCanFight == true) {

			ConradScript.staticHP -= raananStrongDMG * ConradScript.conradBlockModyficator;

			StartCoroutine ("BloodEffect");
		}

		ConradScript.updateHP = true;
		yield return new WaitForSeconds(1.2f);

		ClearAnimations ();
		raananAnimator.SetBool ("isMoving", true);
		// Reverses only x, so the walk goes back the way it came. The second reversal near the end
		// restores the original heading.
		direction.x = direction.x * -1;

		MovementStart ();
		yield return new WaitForSeconds(1.5f);
		MovementStop ();
		ClearAnimations ();


		//7

		ClearAnimations ();

		audioSource[0].PlayOneShot (audioRaananBlock);
		raananAnimator.SetBool ("isBlocking", true);
		raananBlockModyficator = 0.5f;
		yield return new WaitForSeconds(2);

		//8

		ClearAnimations ();
		audioSource[0].PlayOneShot (audioRaananAttack2);
		raananAnimator.SetBool ("isHeavyAttacking", true);
		raananBlockModyficator = 1f;
		if (ConradScript.conradCanFight == true) {

			ConradScript.staticHP -= raananStrongDMG * ConradScript.conradBlockModyficator;

			StartCoroutine ("BloodEffect");
		}
		ConradScript.updateHP = true;
		yield return new WaitForSeconds(1.2f);


		ClearAnimations ();
		isTired = true;
		raananAnimator.SetBool ("isIdle", true);
		yield return new WaitForSeconds(3);

		ClearAnimations ();
		raananAnimator.SetBool ("isMoving", true);
		isTired = false;
		direction.x = direction.x * -1;
		MovementStart ();

		raananIsGoing = true;
		raananSystemIsOn = false;

	}


	/// <summary>
	/// Started once per landed hit, so overlapping copies can run. Each waits the delay, plays the
	/// hit clip on the third audio source and spawns the BloodSystem prefab from Resources at
	/// conradBloodSpawn.
	/// </summary>
	IEnumerator BloodEffect(){

		yield return new WaitForSeconds (bloodConradSystemDelay);
		audioSource[2].PlayOneShot (audioConradOnHit);
		Instantiate (Resources.Load ("Particle/BloodSystem"), conradBloodSpawn.transform.position, conradBloodSpawn.transform.rotation);

	}

	void OnTriggerEnter2D(Collider2D other)
	{

		// Starts the sequence only when the fight text has ended and no run is active, and marks
		// the player as able to fight.
		if (other.name == "Conrad" && raananSystemIsOn == false && EndFightSystem.textEnd == true) {

			ConradScript.conradCanFight = true;

			StartCoroutine ("RaananSystem");

			routineStoppedForText = false;

		}else if(other.gameObject.layer==21 && EndFightSystem.textEnd == true){
			
			// za kazdym razem gdy postac zostanie trafiona
			// to odejmij od jej hp wartosc obrazen danej amunicji
		
			staticHP -= other.gameObject.GetComponent<ShotScript>().damage;
		
			// Shots can bring staticHP down to 1 but not lower; e.g. 5 HP left and a 20 damage
			// shot gives -15, which is reset to 1.
			if(staticHP<=0){
			
			staticHP = 1f;
			
			}
	
		}

		// Runs for every collider that enters, not only for hits, so plain contact also requests a
		// bar redraw.
		updateHP = true;

	}

	/// <summary>
	/// Only level 25 outside Endless mode is scaled. Easy halves health and both damage values,
	/// Hard doubles them, and other difficulties leave them unchanged.
	/// </summary>
	void DifficultyLevelStats(){

		if (PlayerData.levelDifficulty != GameDifficulty.Endless && PlayerData.ActualSelectedLevel == 25) {

			if (PlayerData.levelDifficulty == GameDifficulty.Easy) {

				HP = HP * 0.5f;
				staticHP = staticHP * 0.5f;

				raananWeakDMG = raananWeakDMG * 0.5f;
				raananStrongDMG = raananStrongDMG * 0.5f;
			}

			if (PlayerData.levelDifficulty == GameDifficulty.Hard) {

				HP = HP * 2f;
				staticHP = staticHP * 2f;

				raananWeakDMG = raananWeakDMG * 2f;
				raananStrongDMG = raananStrongDMG * 2f;
			}
		}

		setHP = true;

	}

	void OnTriggerStay2D(Collider2D other)
	{

		if (other.name == "Conrad") {

			ConradScript.conradCanFight = true;

			// While the fight text is up, the running sequence is stopped once and the second
			// phase is armed for a restart.
			if (EndFightSystem.textEnd == false && routineStoppedForText==false) {

				StopCoroutine ("RaananSystem");
				ClearAnimations ();

				routineStoppedForText = true;
				secondFaze = true;
			}

		}

		// At half health, the sequence is stopped and the idle pose forced on every frame the
		// player overlaps while this flag stays set.
		if (other.name=="Conrad" && EndFightSystem.textBelow40Percent == true){
			
			StopCoroutine ("RaananSystem");
			ClearAnimations ();
			raananAnimator.SetBool ("isIdle", true);

		}

		// secondFazeRestarted limits the second-phase restart to one time.
		if (other.name=="Conrad" && secondFaze==true && EndFightSystem.textEnd==true && secondFazeRestarted==false){

			ClearAnimations ();
			StartCoroutine ("RaananSystem");
			secondFazeRestarted = true;

		}

	}
				
	void Move(){
		
		if (raananIsGoing == true) {
			MovementStart ();
		}

		// movement is a fixed offset per frame, not scaled by time; e.g. startSpeed (0.05, 0) and
		// direction (-1, 0) move x by -0.05 each frame.
		transform.Translate (movement);
		
	}

	void MovementStop(){

		audioSource [1].volume = 0;

		speed = new Vector2 (0, 0);
		// Recomputed from the zeroed speed, so Move translates by nothing until MovementStart
		// runs.
		movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);

	}

	void MovementStart(){

		audioSource [1].volume = 1;

		speed = startSpeed;
		// Component-wise product: speed.x times direction.x and speed.y times direction.y.
		movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);

	}

	/// <summary>
	/// Resets all six animator bools so the caller can set a single state afterwards without two
	/// states competing.
	/// </summary>
	void ClearAnimations(){

		raananAnimator.SetBool ("isAttacking", false);
		raananAnimator.SetBool ("isBlocking", false);
		raananAnimator.SetBool ("isMoving", false);
		raananAnimator.SetBool ("isHeavyAttacking", false);
		raananAnimator.SetBool ("isIdle", false);
		raananAnimator.SetBool ("isDead", false);

	}

 }
