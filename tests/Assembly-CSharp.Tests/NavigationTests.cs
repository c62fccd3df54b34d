/*
 * Drives the menu, restart, click-to-load and loading-overlay paths and checks which scene is
 * loaded after each frame step. Each test loads a scene with Host.LoadScene and acts through a
 * scene component found with FindObjectOfType or through Program.TapAt. It then advances frames
 * with Host.Step or Host.Run, because some scene changes only take effect on a later frame. The
 * static counters on PlayerData and TowerScript outlive a scene load, which is why the restart
 * test checks that they are zeroed.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : World
{
    [Fact]
    public void MenuButtonsChangeTheSceneAtTheEndOfTheFrame()
    {
        Host.LoadScene("MainMenu");
        Host.Step();
        // The scene name is still MainMenu right after ChangeScene, so the switch waits for the
        // next Step.
        Object.FindObjectOfType<MainMenuEvents>().ChangeScene("Shop");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Host.Step();
        Assert.Equal("Shop", Application.loadedLevelName);

        Host.LoadScene("MainMenu");
        // GoToMap is called with no Step after loading, and one Step is enough to reach
        // CampaignMap.
        Object.FindObjectOfType<MainMenuEvents>().GoToMap();
        Host.Step();
        Assert.Equal("CampaignMap", Application.loadedLevelName);

        Object.FindObjectOfType<MainMenuEvents>().StartSelectedScene();
        Host.Step();
        // The story scene returns to the map between 1.9 and 2.1 seconds after it starts: it is
        // still StoryScene after 1.9 s and CampaignMap after 0.2 s more.
        Host.Run(1.9f);
        Assert.Equal("StoryScene", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("CampaignMap", Application.loadedLevelName);
    }

    [Fact]
    public void RestartLevelZeroesTheCountersAndReloadsTheLevel()
    {
        StartBattle();
        TowerScript tower = Object.FindObjectOfType<TowerScript>();
        // The counters get nonzero values so that the reset to zero after RestartLevel can be
        // seen.
        PlayerData.Shots = 3;
        PlayerData.EnemysKilled = 2;
        PlayerData.hittedEnemys = 2;
        TowerScript.coins = 10;
        TowerScript.points = 20;
        Object.FindObjectOfType<MainMenuEvents>().RestartLevel();
        Host.Step();
        Assert.Equal("Level1", Application.loadedLevelName);
        // Unity's == treats a destroyed object as null, so this shows the old tower went with the
        // reload and a new one was built.
        Assert.True(tower == null);
        Assert.NotNull(Object.FindObjectOfType<TowerScript>());
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { PlayerData.Shots, PlayerData.EnemysKilled, PlayerData.hittedEnemys, TowerScript.coins, TowerScript.points });
    }

    [Fact]
    public void ClickedObjectsLoadTheirScenes()
    {
        // Two clickable boxes 600 units apart, so a tap at x = 300 hits only the preview button
        // and a tap at -300 only the TestScene component.
        Host.RegisterScene("Clickables", () =>
        {
            GameObject test = Scenes.Obj("Test", null, -300, 0);
            Scenes.Collider<BoxCollider2D>(test, new Vector2(100, 100), false);
            test.AddComponent<TestScene>();
            GameObject preview = Scenes.Obj("Preview", null, 300, 0);
            Scenes.Collider<BoxCollider2D>(preview, new Vector2(100, 100), false);
            preview.AddComponent<DefaultPreviewButton>();
            preview.AddComponent<SALoadedSceneOnClick>().levelName = "Shop";
        });
        Host.LoadScene("Clickables");
        Program.TapAt(300, 0);
        Assert.Equal("Shop", Application.loadedLevelName);
        // Loading through the preview button leaves an object named SALevelLoader in the scene;
        // the test checks it as well as the name.
        Assert.NotNull(GameObject.Find("SALevelLoader"));

        Host.LoadScene("Clickables");
        Program.TapAt(-300, 0);
        // Neither tap is followed by a Step, so these loads show at once, unlike ChangeScene.
        Assert.Equal("TestGame", Application.loadedLevelName);
    }

    [Fact]
    public void TheLoadingOverlayIsKeptAcrossLoadsAndShownOnlyWhileLoading()
    {
        // Both scenes build the same overlay; the object found after loading Second must still be
        // the one from First.
        System.Action overlay = () =>
        {
            GameObject screen = Scenes.Obj("LoadingScreen");
            Scenes.Obj("loadingScreenImage", screen.transform);
            screen.AddComponent<LoadingScreen>();
        };
        Host.RegisterScene("First", overlay);
        Host.RegisterScene("Second", overlay);
        Host.LoadScene("First");
        GameObject kept = GameObject.Find("LoadingScreen");
        // The image child is hidden right after loading.
        Assert.Null(GameObject.Find("loadingScreenImage"));

        Application.LoadLevel("Second");
        // show is called after the load is requested but before the Step that performs it; one
        // more frame after the load hides the image again.
        LoadingScreen.show();
        Host.Step();
        Assert.Equal("Second", Application.loadedLevelName);
        Host.Step();
        Assert.Same(kept, GameObject.Find("LoadingScreen"));
        Assert.Null(GameObject.Find("loadingScreenImage"));

        Application.LoadLevel("First");
        LoadingScreen.show();
        Assert.NotNull(GameObject.Find("loadingScreenImage"));
        Host.Step();
        // A second show while the next load is pending still ends with the image hidden and no
        // errors logged.
        LoadingScreen.show();
        Host.Step();
        Assert.Null(GameObject.Find("loadingScreenImage"));
        Assert.Empty(Host.Errors);
    }
}
