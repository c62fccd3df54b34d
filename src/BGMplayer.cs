/*
 * Chooses the background track by matching the name of the scene just loaded, loads it from
 * Resources under Bgm/, and plays it on the AudioSource of the scene object named "BGM".
 */
using UnityEngine;

public class BGMplayer : MonoBehaviour {

	public GameObject BGM;

	void Start () {
		BGM = GameObject.Find("BGM");

		// Level scenes get the default battle track except Level22, Level24 and Level25, which the
		// next checks give their own tracks. Each match reassigns the clip and restarts playback,
		// so when several checks match, the later one wins.
		if(Application.loadedLevelName.Contains("Level") && !Application.loadedLevelName.Contains("22") && !Application.loadedLevelName.Contains("24")&& !Application.loadedLevelName.Contains("25")){
			BGM.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Bgm/D&D_RisingKingdoms");
			BGM.GetComponent<AudioSource>().Play();

		}

		if(Application.loadedLevelName == "Level22" || Application.loadedLevelName == "Level24"){
			BGM.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Bgm/Aves_HorrorBattle");
			BGM.GetComponent<AudioSource>().Play();


		}
		if(Application.loadedLevelName == "Level25"){
			BGM.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Bgm/Aves_IronFist");
			BGM.GetComponent<AudioSource>().Play();
		}

		if(Application.loadedLevelName.Contains("CampaignMap") || Application.loadedLevelName.Contains("Shop")){
			BGM.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Bgm/Aves_Campaign");
			BGM.GetComponent<AudioSource>().Play();
		}
		if(Application.loadedLevelName.Contains("Endless")){
			BGM.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Bgm/D&D_Duality");
			BGM.GetComponent<AudioSource>().Play();
		}

		if(Application.loadedLevelName.Contains("MainMenu")){
			BGM.GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Bgm/D&D_MainMenu");
			BGM.GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
