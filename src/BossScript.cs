/*
 * Runs a boss's attack cycle through the HealthScript on the same object. When that script reports
 * the boss near the tower, Update starts one BossMainActions sequence. The sequence backs the boss
 * off, smashes on level 24, fires the freeze beam, blocks, then taunts while summoning monsters
 * and resumes advancing. Smashes also briefly shake the object named "Quad".
 */
using UnityEngine;
using System.Collections;

public class BossScript : MonoBehaviour {

	public GameObject[] enemies;
	private Vector3 originalObjectPosition;
	public float shakeAmt;
	public GameObject objectToShaken;
	/// <summary>
	/// Stays false while a sequence runs, so Update does not start a new coroutine every frame
	/// while isNearTower is still true.
	/// </summary>
	private bool moveBackEnd = true;
	private HealthScript bossHealthScript;


	public void ActivateBlock(){
		bossHealthScript.animator.SetBool("isShooting",false);
		// Held at 0.5 until BlockOff sets it back to 1.
		bossHealthScript.bossBlockModyficator =0.5f;
		bossHealthScript.animator.SetBool("isBlocking",true);
	}
	
	public void ActivateSmash(){
		bossHealthScript.animator.SetBool("isSmashing",true);
		bossHealthScript.bossSmashEffect = true;
		StartCoroutine(SmashOff());
	}

	private IEnumerator SmashOff(){
		yield return new WaitForSeconds(0.5f);
		// Shakes every 0.01 s for 0.3 s, starting 0.5 s into the smash; the smash flags clear 2 s
		// after that.
		InvokeRepeating("CameraShake", 0, .01f);
		Invoke("StopShaking", 0.3f);
		yield return new WaitForSeconds(2);
		bossHealthScript.bossSmashEffect = false;
		HealthScript.imSmashed = false;
		bossHealthScript.animator.SetBool("isSmashing",false);
	}
	
	public void ActivateFreezeBeam(){
		bossHealthScript.animator.SetBool("isShooting",true);
		MonsterSpecialSkill.bossFreezeBeam = true;
	}
	
	public IEnumerator ActivateTount(){
		bossHealthScript.speed = new Vector2(0,0);
		bossHealthScript.animator.SetBool("isMoving",false);
		yield return new WaitForSeconds(1.2f);
		InstantiateRandomMonster();
		bossHealthScript.animator.SetBool("isTaunting",true);	
		yield return new WaitForSeconds(1.0f);
		InstantiateRandomMonster();
		yield return new WaitForSeconds(1.5f);
		bossHealthScript.animator.SetBool("isTaunting",false);
		bossHealthScript.animator.SetBool("isMoving",true);
	}

	private void InstantiateRandomMonster(){
		GameObject spawner = GameObject.Find("SmallSpawner");
		// The int overload excludes the upper bound, so only enemies[0] and enemies[1] are ever
		// spawned.
		int randomMonster = Random.Range(0, 2);
		Instantiate(enemies[randomMonster], spawner.transform.position, spawner.transform.rotation);
		PlayerData.EnemysNumber++;
	}

	public IEnumerator BossMainActions(){
		moveBackEnd = false;
		bossHealthScript.goingBack = true;
		bossHealthScript.speed = new Vector2(0,0);
		yield return new WaitForSeconds(2);
		bossHealthScript.isNearTower = false;
		bossHealthScript.animator.SetBool("isNearTower",false);
		bossHealthScript.animator.SetBool("isMoving",false);
		bossHealthScript.speed = bossHealthScript.startSpeed;
		// The direction is flipped here for the 4.3 s retreat at speed 90 and flipped again below,
		// which restores the original heading.
		bossHealthScript.direction = new Vector2(bossHealthScript.direction.x*-1,0);
		bossHealthScript.animator.SetBool("isGoingBack",true);
		bossHealthScript.speed = new Vector2(90,0);
		yield return new WaitForSeconds(4.3f);
		bossHealthScript.direction = new Vector2(bossHealthScript.direction.x*-1,0);
		bossHealthScript.speed = new Vector2(0,0);
		if(PlayerData.ActualSelectedLevel == 24){
		bossHealthScript.animator.SetBool("isSmashing",true);
		bossHealthScript.animator.SetBool("isGoingBack",false);
		ActivateSmash();
		yield return new WaitForSeconds(2);
		}
		bossHealthScript.animator.SetBool("isShooting",true);
		bossHealthScript.animator.SetBool("isSmashing",false);
		bossHealthScript.animator.SetBool("isGoingBack",false);
		ActivateFreezeBeam();
		yield return new WaitForSeconds(1);
		bossHealthScript.animator.SetBool("isShooting",false);
		bossHealthScript.animator.SetBool("isBlocking",true);
		ActivateBlock();
		yield return new WaitForSeconds(3);
		BlockOff();
		bossHealthScript.animator.SetBool("isTaunting",true);
		bossHealthScript.animator.SetBool("isShooting",false);
		bossHealthScript.speed = new Vector2(0,0);
		// The taunt coroutine runs alongside this one: it stops the boss and spawns monsters at
		// 1.2 s and 2.2 s. Meanwhile this sequence restores startSpeed after 1.6 s and frees
		// moveBackEnd.
		StartCoroutine(ActivateTount());
		yield return new WaitForSeconds(1.6f);
		bossHealthScript.speed = bossHealthScript.startSpeed;
		bossHealthScript.animator.SetBool("isMoving",true);
		bossHealthScript.animator.SetBool("isTaunting",false);
		bossHealthScript.goingBack = false;
		moveBackEnd = true;

	}

	private void BlockOff(){
		bossHealthScript.bossBlockModyficator =1f;
		bossHealthScript.animator.SetBool("isBlocking",false);
		bossHealthScript.animator.SetBool("isMoving",true);
	}

	void Start () {
		bossHealthScript = gameObject.GetComponent<HealthScript>();
		bossHealthScript.imBoss = true;
		objectToShaken = GameObject.Find("Quad");
		originalObjectPosition = objectToShaken.transform.position;
		
	}
	
	void Update () {
		if(bossHealthScript.isNearTower && moveBackEnd){
			StartCoroutine(BossMainActions());
		}
	}

	private void CameraShake(){

		if(shakeAmt>0) 
		{
			// The offset is uniform in [-shakeAmt, shakeAmt]; for example, a shakeAmt of 0.2 and a
			// Random.value of 0.75 give +0.1. Offsets add to the current position, which is why
			// StopShaking restores the position saved in Start.
			float quakeAmt = Random.value*shakeAmt*2 - shakeAmt;
			Vector3 pp =objectToShaken.transform.position;
			pp.y+= quakeAmt; 
			objectToShaken.transform. position  = pp;
		}
	}

	private void  StopShaking(){

		CancelInvoke("CameraShake");
		objectToShaken.transform. position  = originalObjectPosition;
	}
}
