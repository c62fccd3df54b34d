/*
 * Shows a gallery of eleven concept-art sprites in the "Concept1" image, loaded from Resources as
 * ConceptArt1 to ConceptArt11. Only the first playerGameLevel/3 of them are unlocked and the rest
 * show ConceptArt0. The eleventh is the exception: it appears once any LevelToDifficulty entry is
 * Hard. Each step fades the image out, swaps the sprite at zero alpha and fades back in, with both
 * arrow buttons disabled until the fade ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConceptArtSystem : MonoBehaviour {

	private Color colorA;
	private Color colorB;
	private Color actualColor;
	private float time;
	private bool activateAnimationZero = false;
	private bool activateAnimationOne = false;

	private int conceptArtNumber = 1;
	Sprite newSprite;
	private int maxConceptArts;
	private bool specialConceptArt;

	public void NextConceptArt(){

		// Wraps 11 to 0 so that the increment below lands on 1. For example, a playerGameLevel of
		// 10 gives a maxConceptArts of 3, so moving from picture 3 to picture 4 loads ConceptArt0.
		if(conceptArtNumber == 11 )
			conceptArtNumber = 0;


		AnimationStart();

		if(conceptArtNumber < 11 ){
			conceptArtNumber ++;
			if(conceptArtNumber <= maxConceptArts){
				newSprite = Resources.Load("ConceptArt"+conceptArtNumber, typeof(Sprite)) as Sprite;
			}
			else{
				newSprite = Resources.Load("ConceptArt0", typeof(Sprite)) as Sprite;
			}
			if(specialConceptArt && conceptArtNumber == 11){
				newSprite = Resources.Load("ConceptArt11", typeof(Sprite)) as Sprite;
			}
		}
		
	}

	public void PrevConceptArt(){


		// Going back from the first picture wraps to 12, which the decrement below turns into 11.
		if(conceptArtNumber == 1)
			conceptArtNumber = 12;
		if(conceptArtNumber <= 1){
			newSprite = Resources.Load("ConceptArt1", typeof(Sprite)) as Sprite;
		}

		AnimationStart();

		if(conceptArtNumber > 1){
			conceptArtNumber --;
			if(conceptArtNumber <= maxConceptArts){
				newSprite = Resources.Load("ConceptArt"+conceptArtNumber, typeof(Sprite)) as Sprite;
			}
			else{
				newSprite = Resources.Load("ConceptArt0", typeof(Sprite)) as Sprite;
			}
		}
		if(specialConceptArt && conceptArtNumber == 11){
			newSprite = Resources.Load("ConceptArt11", typeof(Sprite)) as Sprite;
		}
	}

	// Use this for initialization
	void Start () {
		UnlockConceptArts();
	}

	void UnlockConceptArts(){

		maxConceptArts = PlayerData.playerGameLevel/3;

		for (int i = 0; i < PlayerData.LevelToDifficulty.Count;i ++){

				// One Hard entry is enough to unlock the special picture, so the scan stops at the
				// first one.
				if(PlayerData.LevelToDifficulty[i] == GameDifficulty.Hard){

							specialConceptArt = true;
							break;
						}
				}

		if(maxConceptArts >= 1){
			newSprite = Resources.Load("ConceptArt1", typeof(Sprite)) as Sprite;
			GameObject.Find("Concept1").GetComponent<Image>().sprite = newSprite;

		}
		else{
			newSprite = Resources.Load("ConceptArt0", typeof(Sprite)) as Sprite;
			GameObject.Find("Concept1").GetComponent<Image>().sprite= newSprite;

		}


	}

	void AnimationStart(){
		// The buttons stay disabled during the fade so that another press cannot restart it
		// partway through.
		GameObject.Find("NextConceptArt").GetComponent<Button>().interactable = false;
		GameObject.Find("PrevConceptArt").GetComponent<Button>().interactable = false;
		actualColor = GameObject.Find("Concept1").GetComponent<Image>().color;
		time = 0;
		activateAnimationZero = true;
	}

	void AnimationImageAlphaZero(){
		time += Time.deltaTime;
		colorA = new Color(actualColor.r,actualColor.g,actualColor.b,1);
		colorB = new Color(actualColor.r,actualColor.g,actualColor.b,0);
		// Lerp clamps time to the range 0 to 1, so each half of the fade lasts about one second.
		// The sprite is swapped only at alpha 0, which hides the change.
		GameObject.Find("Concept1").GetComponent<Image>().color = Color.Lerp(colorA,colorB,time);
		if(GameObject.Find("Concept1").GetComponent<Image>().color.a <= 0){
			activateAnimationZero = false;
			activateAnimationOne = true;
			time = 0;
			GameObject.Find("Concept1").GetComponent<Image>().sprite= newSprite;
		}
	}
	void AnimationImageAlphaOne(){
		time += Time.deltaTime;
		colorA = new Color(actualColor.r,actualColor.g,actualColor.b,0);
		colorB = new Color(actualColor.r,actualColor.g,actualColor.b,1);
		GameObject.Find("Concept1").GetComponent<Image>().color = Color.Lerp(colorA,colorB,time);
		if(GameObject.Find("Concept1").GetComponent<Image>().color.a >= 1){
			activateAnimationOne = false;
			GameObject.Find("NextConceptArt").GetComponent<Button>().interactable = true;
			GameObject.Find("PrevConceptArt").GetComponent<Button>().interactable = true;
		}
	}



	void Update () {
		if(activateAnimationZero)
			AnimationImageAlphaZero();
		if(activateAnimationOne)
			AnimationImageAlphaOne();
	}

}
