/*
 * Builds a single Widgets scene holding the game's small display and input components, then has
 * each test enter it and drive the objects by setting properties, tapping screen points or running
 * time. Enter registers and loads the scene and steps the host once before any test reads it. The
 * World base resets the host and the game's static fields before every test, so values such as the
 * status bar text and the enemy count start from their initial state. The screen placement test
 * needs no scene and builds its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class WidgetTests : World
{
    /// <summary>
    /// A receiver for SASendMessageOnClick.
    /// </summary>
    class Bell : MonoBehaviour
    {
        /// <summary>
        /// Stays 0 until a SASendMessageOnClick reaches Ring by name; the button test expects one
        /// tap to add exactly one.
        /// </summary>
        public int rings;

        void Ring()
        {
            rings++;
        }
    }

    /// <summary>
    /// Reads "EnemiesNumber" in the first frame between the Start and the Update calls.
    /// </summary>
    class StartProbe : MonoBehaviour
    {
        public string seen;

        void FixedUpdate()
        {
            // The null check keeps only the first value read, so later frames cannot overwrite
            // what the label showed at start.
            seen = seen ?? GameObject.Find("EnemiesNumber").GetComponent<Text>().text;
        }
    }

    static void Widgets()
    {
        GameObject label = Obj("Label");
        label.AddComponent<SA_Label>();
        Obj("Front", label.transform).AddComponent<TextMesh>();
        Obj("Back", label.transform).AddComponent<TextMesh>();
        SA_StatusBar bar = Obj("StatusBar").AddComponent<SA_StatusBar>();
        bar.title = Obj("Title", bar.transform).AddComponent<TextMesh>();
        bar.shadow = Obj("Shadow", bar.transform).AddComponent<TextMesh>();

        // Painting and Frame share this one material, which lets the texture test show that
        // SA_Texture leaves the shared material alone.
        Material canvas = Host.Blank<Material>("Canvas");
        GameObject painting = Obj("Painting");
        painting.AddComponent<SpriteRenderer>().material = canvas;
        painting.AddComponent<SA_Texture>();
        Obj("Frame").AddComponent<SpriteRenderer>().material = canvas;

        // Link sits at x -500, Ring at 0 and Mute at 500, matching the three points the button
        // test taps.
        GameObject link = Obj("Link", null, -500, 0);
        Collider<BoxCollider2D>(link, new Vector2(100, 100), false);
        link.AddComponent<DefaultPreviewButton>();
        link.AddComponent<SAOpenUrlOnClick>().url = "https://example.com/game";
        Bell bell = Obj("Bell").AddComponent<Bell>();
        // Mute names a method Bell lacks, so tapping it must neither ring nor add a host error.
        foreach ((string name, float x, string method) in new[] { ("Ring", 0f, "Ring"), ("Mute", 500f, "NoSuchMethod") })
        {
            GameObject button = Obj(name, null, x, 0);
            Collider<BoxCollider2D>(button, new Vector2(100, 100), false);
            button.AddComponent<DefaultPreviewButton>();
            SASendMessageOnClick send = button.AddComponent<SASendMessageOnClick>();
            send.Reciver = bell.gameObject;
            send.MethodName = method;
        }

        Collider<BoxCollider2D>(Obj("Banner", null, 0, 400), new Vector2(100, 50), false).gameObject.AddComponent<XScaleModifayer>();
        // Icon is also 100 wide, but scaleDownOnly keeps its scale at 1 where fitting it would
        // enlarge it.
        XScaleModifayer icon = Collider<BoxCollider2D>(Obj("Icon", null, 400, 400), new Vector2(100, 50), false).gameObject.AddComponent<XScaleModifayer>();
        icon.scaleDownOnly = true;

        Obj("Timer").AddComponent<TimerScript>();
        Obj("Probe").AddComponent<StartProbe>();
        Label("EnemiesNumber");
        Obj("Info").AddComponent<TestInformationLeve>();
        GameObject foreground = Obj("Foreground");
        foreground.AddComponent<SpriteRenderer>();
        foreground.AddComponent<ImageRenderer>();
    }

    static void Enter()
    {
        Host.RegisterScene("Widgets", Widgets);
        Host.LoadScene("Widgets");
        Host.Step();
    }

    [Fact]
    public void LabelAndStatusBarWriteTheirTextMeshes()
    {
        Enter();
        SA_Label label = Find<SA_Label>("Label");
        label.text = "Gold: 5";
        Assert.Equal("Gold: 5", Find<TextMesh>("Front").text);
        Assert.Equal("Gold: 5", Find<TextMesh>("Back").text);
        // Overwriting Back checks that label.text is not read back from that mesh.
        Find<TextMesh>("Back").text = "stale";
        Assert.Equal("Gold: 5", label.text);

        SA_StatusBar.text = "Signed in";
        Assert.Equal("Signed in", Find<TextMesh>("Title").text);
        Assert.Equal("Signed in", Find<TextMesh>("Shadow").text);
        Assert.Equal("Signed in", SA_StatusBar.text);
        // After a step the bar is gone, and setting the static text then reads back as an empty
        // string.
        Object.Destroy(GameObject.Find("StatusBar"));
        Host.Step();
        SA_StatusBar.text = "Lost";
        Assert.Equal(string.Empty, SA_StatusBar.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TextureChangesOnlyItsOwnMaterial()
    {
        Enter();
        SA_Texture painting = Find<SA_Texture>("Painting");
        Texture2D sky = Host.Blank<Texture2D>("Sky");
        painting.texture = sky;
        Assert.Same(sky, painting.texture);
        Assert.Same(sky, painting.renderer.material.mainTexture);
        // Frame uses the same canvas, so its null texture shows the sky reached only Painting's
        // own material.
        Assert.Null(Find<SpriteRenderer>("Frame").material.mainTexture);
    }

    [Fact]
    public void PreviewButtonsOpenTheUrlAndSendTheMessage()
    {
        Enter();
        Program.TapAt(-500, 0);
        Assert.Equal("https://example.com/game", Host.OpenedUrl);
        Program.TapAt(0, 0);
        Assert.Equal(1, Find<Bell>("Bell").rings);
        // Mute sends NoSuchMethod, so the count stays at 1.
        Program.TapAt(500, 0);
        Assert.Equal(1, Find<Bell>("Bell").rings);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void XScaleFitsTheObjectToItsShareOfTheScreenWidth()
    {
        Enter();
        Host.Run(0.1f);
        // 10% of 1920 is 192 pixels for a 100 pixel wide box.
        Assert.Equal(1.92f, GameObject.Find("Banner").transform.localScale.x, 3);
        Assert.Equal(192f, PreviewScreenUtil.getObjectBounds(GameObject.Find("Banner")).width, 2);
        // Icon keeps scale 1 because scaleDownOnly blocks the 1.92 enlargement Banner gets.
        Assert.Equal(1f, GameObject.Find("Icon").transform.localScale.x);
    }

    [Fact]
    public void ScreenPlacementPutsTheObjectAtTheAnchor()
    {
        GameObject badge = new GameObject("Badge");
        badge.transform.position = new Vector3(0, 0, 5);
        badge.ScreenPlacement(ScreenPosition.UpperRight, new Vector2(100, 50));
        // The expected point is (960 - 100, 540 - 50): the upper right corner of a centred 1920 by
        // 1080 screen less the 100 by 50 vector, with z kept at 5.
        Assert.Equal(new Vector3(860, 490, 5), badge.transform.position);
        badge.transform.ScreenPlacement(ScreenPosition.LowerLeft, new Vector2(100, 50));
        // The lower left case mirrors this: (-960 + 100, -540 + 50).
        Assert.Equal(new Vector3(-860, -490, 5), badge.transform.position);
    }

    [Fact]
    public void InfoWidgetsShowTheirValues()
    {
        // Set after the constructor's reset and before Enter, so the scene's first frame reads 4.
        PlayerData.EnemysNumber = 4;
        Enter();
        // The probe's leading-space " 4" is the label's text at the first frame, before it holds
        // the full "Enemies Number: 4".
        Assert.Equal(" 4", Find<StartProbe>("Probe").seen);
        Assert.Equal("Enemies Number: 4", TextOf("EnemiesNumber"));
        Assert.Equal("Foreground", Find<SpriteRenderer>("Foreground").sortingLayerName);
        Assert.Empty(Host.Errors);
    }
}
