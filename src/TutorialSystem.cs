/*
 * Pages through five tutorial pictures with a fade between them. Next and previous change the
 * picture number within 1 to 5, load the matching sprite from Resources and start the fade. Update
 * then drives a fade-out of the image named ConceptTutorial1, the sprite swap at zero alpha, and a
 * fade-in, after which both buttons work again. Update also hides the previous button on the first
 * picture and the next button on the last; each is shown again by the opposite step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialSystem : MonoBehaviour
{
    public GameObject NextButton;
    public GameObject PrevButton;
    /// <summary>
    /// Color A - max Alpha.
    /// </summary>
    private Color colorA;
    /// <summary>
    /// Color B - min Alpha.
    /// </summary>
    private Color colorB;
    /// <summary>
    /// Kolor aktualnego obrazka RGBA.
    /// </summary>
    private Color actualColor;
    private float time;
    private bool activateAnimationZero;
    private bool activateAnimationOne;
    private Sprite newSprite;
    private int maxConceptArts;
    /// <summary>
    /// Numer aktualnego ConceptArt.
    /// </summary>
    private int conceptArtNumber = 1;
    private bool specialConceptArt;

    /// <summary>
    /// Wczytuje następną podpowiedź.
    /// </summary>
    public void NextConceptArt()
    {
        // At picture 5 the number and sprite stay as they are, yet AnimationStart still runs, so
        // the same picture fades out and back in.
        if (conceptArtNumber < 5)
        {
            PrevButton.SetActive(true);
            conceptArtNumber++;
            newSprite = Resources.Load("TutorialScene/ConceptTutorial" + conceptArtNumber, typeof(Sprite)) as Sprite;
        }
        AnimationStart();
    }
    /// <summary>
    /// Wczytuje poprzednią podpowiedź.
    /// </summary>
    public void PrevConceptArt()
    {
        if (conceptArtNumber > 1)
        {
            NextButton.SetActive(true);
            conceptArtNumber--;
            newSprite = Resources.Load("TutorialScene/ConceptTutorial" + conceptArtNumber, typeof(Sprite)) as Sprite;
            
        }
        AnimationStart();
    }
	void Start ()
    {
        //Zainicjalizuj zmienną typu Sprite.
        PrevButton.SetActive(false);
        newSprite = Resources.Load("TutorialScene/ConceptTutorial1", typeof(Sprite)) as Sprite;
        //Przypisz inicjalizowaną zmienną.
        GameObject.Find("ConceptTutorial1").GetComponent<Image>().sprite = newSprite; 
	}
    /// <summary>
    /// Włącza obsługę animacji.
    /// </summary>
    private void AnimationStart()
    {
        // Both buttons stay non-interactable until the fade-in ends, so a second click cannot
        // restart the fade halfway.
        NextButton.GetComponent<Button>().interactable = false;
        PrevButton.GetComponent<Button>().interactable = false;
        // Only the RGB of this colour is kept; the two fade steps set alpha themselves.
        actualColor = GameObject.Find("ConceptTutorial1").GetComponent<Image>().color;
        time = 0;
        activateAnimationZero = true;
    }
    /// <summary>
    /// Animuje wyblaknienie obrazka (alpha=0).
    /// </summary>
    private void AnimationImageAlphaZero()
    {
        time += Time.deltaTime;

        colorA = new Color(actualColor.r, actualColor.g, actualColor.b, 1f);
        colorB = new Color(actualColor.r, actualColor.g, actualColor.b, 0f);

        // Color.Lerp clamps its factor to 0..1, so with time as the factor the fade lasts one
        // second, e.g. at time 0.25 the alpha is 0.75, and it reaches exactly 0 once time passes
        // 1.
        GameObject.Find("ConceptTutorial1").GetComponent<Image>().color = Color.Lerp(colorA, colorB, time);

        //Po wyblaknięciu wyłącz animację i pokaż nowy obrazek.
        if (GameObject.Find("ConceptTutorial1").GetComponent<Image>().color.a <= 0)
        {
            activateAnimationZero = false;
            activateAnimationOne = true;
            time = 0;
            //Wczytaj nowy obrazek.
            GameObject.Find("ConceptTutorial1").GetComponent<Image>().sprite = newSprite;
        }
    }
    /// <summary>
    /// Animuje pojawienie się obrazka (alpha=1).
    /// </summary>
    private void AnimationImageAlphaOne()
    {
        time += Time.deltaTime;

        colorA = new Color(actualColor.r, actualColor.g, actualColor.b, 0f);
        colorB = new Color(actualColor.r, actualColor.g, actualColor.b, 1f);

        GameObject.Find("ConceptTutorial1").GetComponent<Image>().color = Color.Lerp(colorA, colorB, time);

        // The same one-second ramp runs in reverse; the buttons come back only once alpha reaches
        // 1.
        if (GameObject.Find("ConceptTutorial1").GetComponent<Image>().color.a >= 1)
        {
            activateAnimationOne = false;
            NextButton.GetComponent<Button>().interactable = true;
            PrevButton.GetComponent<Button>().interactable = true;
        }
    }

	void Update ()
    {
        // Buttons are only hidden here; NextConceptArt and PrevConceptArt show the opposite button
        // again when leaving an end.
        if (conceptArtNumber == 1)
            PrevButton.SetActive(false);
        else if (conceptArtNumber == 5)
            NextButton.SetActive(false);

        if (activateAnimationZero)
        {
            AnimationImageAlphaZero();
        }
        if (activateAnimationOne)
        {
            AnimationImageAlphaOne();
        }
	}
}
