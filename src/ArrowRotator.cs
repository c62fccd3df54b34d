/*
 * Sets up a projectile fired with the player's active skill. Start aims it at the weapon's shot
 * angle plus an offset, clamped to the static angle range that all arrows share, and destroys it
 * after 5 seconds. Update then turns it clockwise one degree at a time. The exploding spear call
 * damages nearby monsters, then removes the spear once its particles have played.
 */
using UnityEngine;
using System.Collections;

public class ArrowRotator : MonoBehaviour {

	public static SkillType publicArrowType;
	public static  bool shoot = false;
	public static int maxAngle;
	public static int minAngle;
	public SkillType arrowType;
	public float arrowRottationTime = 0;
	public float arrowStartAngleModyficator;
	public ParticleSystem[] particleSystem;
	private float tempRottationTime;

	public void ExplodingSpearSkill(){
		ExplosionDamage(gameObject.transform.position, PlayerActiveSkills.explodingSpearStats[0]);
		StartCoroutine("DestroyExplodingSpear");
	}

	private IEnumerator DestroyExplodingSpear(){
		gameObject.GetComponent<MovementScript>().speed = new Vector2(0,0);
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		// Disabling the collider stops any further hits while the particles play for 1.2 s before
		// the object is destroyed.
		gameObject.GetComponent<Collider2D>().enabled = false;
		particleSystem = gameObject.GetComponentsInChildren<ParticleSystem>();
		particleSystem[0].Play();
		yield return new WaitForSeconds(1.2f);
		Destroy(gameObject);

	}

	void Start () {
		publicArrowType = PlayerActiveSkills.actualActiveSkill;
		arrowType = publicArrowType;
		Vector3 mousePosition = Input.mousePosition;
		mousePosition.z = 10.0f;
		Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePosition);
		objectPos -= transform.position;
		float angle = Mathf.Atan2(objectPos.y,objectPos.x) * Mathf.Rad2Deg;
		// The final angle is the weapon's shot angle plus this arrow's offset, clamped to the
		// range; for example, a shot angle of 40, an offset of 10 and a maxAngle of 45 give 45.
		angle = WeaponScript.publicShotAngle;
		angle += arrowStartAngleModyficator;
		if(angle < minAngle){
			angle = minAngle;
		}else if(angle > maxAngle){
			angle = maxAngle;
		}
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		StartCoroutine(DestroyAfterTime (5));
	}
	
	private IEnumerator DestroyAfterTime(int seconds){
		yield return new WaitForSeconds(seconds);		
		Destroy(gameObject);
	}

	void Update () {
		// With arrowRottationTime at 0 the timer stays at 0, so the arrow turns one degree every
		// frame while rotation.z is below 0.7; with 0.05 it turns about once every 0.05 s.
		if(arrowRottationTime > 0)
			tempRottationTime -= Time.deltaTime;

		if(gameObject.transform.rotation.z < 0.7 && tempRottationTime <= 0){
			gameObject.transform.Rotate(new Vector3(0,0,-1));
			tempRottationTime = arrowRottationTime;
		}
	}
	private void ExplosionDamage(Vector3 center, float radius){
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll(center, radius);
		for(int i = 0; i < hitColliders.Length; i ++){
			if(hitColliders[i].tag == "Monster"){
				// Each monster loses ShotScript.damage times explodingSpearStats[1], and the
				// radius comes from explodingSpearStats[0].
				hitColliders[i].GetComponent<HealthScript>().HP -= gameObject.GetComponent<ShotScript>().damage * PlayerActiveSkills.explodingSpearStats[1];
				hitColliders[i].GetComponent<HealthScript>().CheckImAlive();
			}
		}
	}
}
