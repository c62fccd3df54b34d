/*
 * On scene start, turns off endless mode, loads saved data through SaveAndLoad.NewGameData,
 * applies achievements, and fills ten score labels. It hides the continue button when
 * PlayerData.firstGameStart is false.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SceneManager : MonoBehaviour{

	public GameObject continueButton;

	bool highScoreLoaded = false;

	public void exitGame(){

		Application.Quit();

	}

	// Use this for initialization
	void Start () {

		EndlessMode.isEndlessMode = false;

		SaveAndLoad.NewGameData ();

		Achievements.SetAchievements ();

		LoadedHighScore();

		if (PlayerData.firstGameStart == false) {

			continueButton.SetActive (false);

		}


	}

	// Update is called once per frame
	void Update () {
		
	}


	void LoadedHighScore(){

		SaveAndLoad.LoadEndlessPoints ();

		if (PlayerData.endlessPoints != null) {

			highScoreLoaded = true;

		}
		
		if(highScoreLoaded == true){
			
			SetHighScore ();
			
		}

	}
	
	void SetHighScore(){
		
		GameObject textHighScore;
		
		// Labels must be named Score1 to Score10; slot i shows entry i, e.g. "1. 250".
		for(int i = 0; i < 10; i++){
			
			textHighScore = GameObject.Find("Score"+(i+1));

			if(highScoreLoaded == true){

				textHighScore.GetComponent<UnityEngine.UI.Text>().text = ""+(i+1)+". "+PlayerData.endlessPoints[i];

			}
			
		}	
		
	}
}
