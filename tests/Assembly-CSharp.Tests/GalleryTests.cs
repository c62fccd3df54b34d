/*
 * Builds two small gallery scenes, a concept-art viewer and a five-page tutorial, and checks how
 * their next and previous buttons move between pictures. Each scene is entered through the main
 * menu first, so the save set in PlayerPrefs is loaded before the gallery starts. A change fades
 * the picture out, swaps its sprite and fades it back in, and ArtAfter waits long enough for the
 * whole fade before reading the sprite name. The concept-art tests show which arts the saved level
 * and a Hard win unlock, and how browsing wraps round at both ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class GalleryTests : World
{
    /// <summary>
    /// The concept-art system gets no button references here, yet the test reads both buttons'
    /// interactable state by the names given below.
    /// </summary>
    static void ConceptArt()
    {
        Picture("Concept1");
        Btn("NextConceptArt");
        Btn("PrevConceptArt");
        Obj("Gallery").AddComponent<ConceptArtSystem>();
    }

    static void Tutorial()
    {
        Picture("ConceptTutorial1");
        TutorialSystem tutorial = Obj("Tutorial").AddComponent<TutorialSystem>();
        tutorial.NextButton = Btn("Next").gameObject;
        tutorial.PrevButton = Btn("Prev").gameObject;
    }

    /// <summary>
    /// The main menu loads the save, then the gallery opens.
    /// </summary>
    static void Enter(string gallery, Action build)
    {
        Host.RegisterScene(gallery, build);
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene(gallery);
        Host.Step();
    }

    /// <summary>
    /// 2.1 s outlasts the fade traced in the first test (about 1 s out, 1 s in), so the returned
    /// name is the settled picture, not a mid-fade one.
    /// </summary>
    static string ArtAfter(Action press)
    {
        press();
        Host.Run(2.1f);
        return Find<Image>("Concept1").sprite.name;
    }

    [Fact]
    public void ConceptArtFadesToTheNextUnlockedArt()
    {
        PlayerPrefs.SetInt("PlayerGameLevel", 7);
        Enter("ConceptArt", ConceptArt);
        ConceptArtSystem gallery = UnityEngine.Object.FindObjectOfType<ConceptArtSystem>();
        Image art = Find<Image>("Concept1");
        Assert.Equal("ConceptArt1", art.sprite.name);

        // Traced: 0.5 s in, alpha is 0.5 and the old sprite still shows; by 1.05 s the sprite is
        // ConceptArt2 with alpha under 0.1; by 2.05 s alpha is 1 again. Both buttons stay
        // non-interactable until then.
        gallery.NextConceptArt();
        Host.Run(0.5f);
        Assert.Equal(0.5f, art.color.a, 2);
        Assert.Equal("ConceptArt1", art.sprite.name);
        Assert.False(Find<Button>("NextConceptArt").interactable);
        Assert.False(Find<Button>("PrevConceptArt").interactable);
        Host.Run(0.55f);
        Assert.Equal("ConceptArt2", art.sprite.name);
        Assert.True(art.color.a < 0.1f);
        Assert.False(Find<Button>("NextConceptArt").interactable);
        Host.Run(1);
        Assert.Equal(1f, art.color.a);
        Assert.True(Find<Button>("NextConceptArt").interactable);
        Assert.True(Find<Button>("PrevConceptArt").interactable);

        // Level 7 unlocks two arts; 3 and, without a Hard win, 11 stay locked.
        Assert.Equal("ConceptArt0", ArtAfter(gallery.NextConceptArt));
        // Prev from art 0 wraps to 2, the highest unlocked art, so the cycle is 0, 1, 2 in either
        // direction.
        Assert.Equal("ConceptArt2", ArtAfter(gallery.PrevConceptArt));
        Assert.Equal("ConceptArt1", ArtAfter(gallery.PrevConceptArt));
        Assert.Equal("ConceptArt0", ArtAfter(gallery.PrevConceptArt));
        Assert.Equal("ConceptArt1", ArtAfter(gallery.NextConceptArt));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AHardWinUnlocksArtElevenBeforeAnyLevelArt()
    {
        // Only a Hard result for level 5 is saved, with no level, and browsing opens on art 0.
        PlayerPrefs.SetInt("LevelToDifficulty5", (int)GameDifficulty.Hard);
        Enter("ConceptArt", ConceptArt);
        ConceptArtSystem gallery = UnityEngine.Object.FindObjectOfType<ConceptArtSystem>();
        Assert.Equal("ConceptArt0", Find<Image>("Concept1").sprite.name);

        // Prev from art 0 reaches art 11, so 11 sits at the end of the cycle.
        Assert.Equal("ConceptArt11", ArtAfter(gallery.PrevConceptArt));
        Assert.Equal("ConceptArt0", ArtAfter(gallery.NextConceptArt));
        // Ten Next presses from art 0 come round to art 11, the same art that one Prev reached.
        for (int i = 0; i < 9; i++)
        {
            ArtAfter(gallery.NextConceptArt);
        }
        Assert.Equal("ConceptArt11", ArtAfter(gallery.NextConceptArt));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TutorialPagesFromOneToFiveHidingTheButtonsAtTheEnds()
    {
        // Prev is hidden on the first page and Next on the last. Between the ends, Next is only
        // made non-interactable while a fade runs.
        Enter("Tutorial", Tutorial);
        TutorialSystem tutorial = UnityEngine.Object.FindObjectOfType<TutorialSystem>();
        Image page = Find<Image>("ConceptTutorial1");
        Assert.Equal("ConceptTutorial1", page.sprite.name);
        Assert.False(tutorial.PrevButton.activeSelf);

        // Prev shows at once on the press, before the new page has faded in.
        tutorial.NextConceptArt();
        Assert.True(tutorial.PrevButton.activeSelf);
        Assert.False(tutorial.NextButton.GetComponent<Button>().interactable);
        Host.Run(2.1f);
        Assert.Equal("ConceptTutorial2", page.sprite.name);
        Assert.True(tutorial.NextButton.GetComponent<Button>().interactable);
        for (int i = 0; i < 4; i++)
        {
            tutorial.NextConceptArt();
            Host.Run(2.1f);
        }
        Assert.Equal("ConceptTutorial5", page.sprite.name);
        Assert.False(tutorial.NextButton.activeSelf);

        tutorial.PrevConceptArt();
        Host.Run(2.1f);
        Assert.Equal("ConceptTutorial4", page.sprite.name);
        Assert.True(tutorial.NextButton.activeSelf);
        for (int i = 0; i < 4; i++)
        {
            tutorial.PrevConceptArt();
            Host.Run(2.1f);
        }
        Assert.Equal("ConceptTutorial1", page.sprite.name);
        Assert.False(tutorial.PrevButton.activeSelf);
        Assert.Equal(1f, page.color.a);
        Assert.Empty(Host.Errors);
    }
}
