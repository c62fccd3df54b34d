/*
 * Holds Conrad's fight state in static fields so that other scripts, such as EndFightSystem, can
 * read and change it. Start copies the inspector damage and HP values into them and sizes the HP
 * bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ConradScript : MonoBehaviour {


	public static bool conradCanFight;
	public static float staticConradWeakDMG;
	public static float staticConradStrongDMG;
	public static float conradBlockModyficator;
	public float conradWeakDMG;
	public float conradStrongDMG;

	public static float staticHP;
	public float HP;

	public static bool updateHP;
	public Slider conradHpBar;
	private Animator conradAnimator;
	
	void Start () {
		staticConradWeakDMG = conradWeakDMG;
		staticConradStrongDMG = conradStrongDMG;
		staticHP = HP;
		conradHpBar.maxValue = HP;
		conradHpBar.value = HP;
		conradBlockModyficator = 1;
	
	}
	
	void Update () {

		HP = staticHP;
		// The bar refreshes once per updateHP request, and only after EndFightSystem.textEnd is
		// set; HP at or below 0 marks Conrad as dead.
		if(EndFightSystem.textEnd &&updateHP){
			conradHpBar.value = HP;
			updateHP = false;
			if (HP <= 0){
				EndFightSystem.conradIsDeath = true;
			}
		}
	}

	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "RaananCollider"){
			EndFightSystem.movementStop = true;
			conradCanFight = true;
			// While a skill is active, movement stays stopped and is stopped again 2 s later;
			// otherwise it resumes at once.
			if(EndFightSystem.publicSkillIsActive){
				StartCoroutine("WaitForIdle");
			}else
				EndFightSystem.movementStop = false;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "RaananCollider"){
			conradCanFight = false;
			EndFightSystem.movementStop = false;
		}
	}

	IEnumerator WaitForIdle(){
		yield return new WaitForSeconds(2f);
		EndFightSystem.movementStop = true;
	}

}
