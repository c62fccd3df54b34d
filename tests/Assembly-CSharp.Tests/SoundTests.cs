/*
 * Checks background music per scene and the bow sound of a shot. MusicRoom gives a scene a BGM
 * audio source and a BGMplayer. Each scene in the table is registered with it, loaded and stepped
 * once, and must then be playing exactly one clip with the expected name.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class SoundTests : World
{
    static void MusicRoom()
    {
        Obj("BGM").AddComponent<AudioSource>();
        Obj("Music").AddComponent<BGMplayer>();
    }

    [Fact]
    public void EachSceneGetsItsTrack()
    {
        var tracks = new[]
        {
            ("Level7", "D&D_RisingKingdoms"),
            ("Level22", "Aves_HorrorBattle"),
            ("Level25", "Aves_IronFist"),
            ("ShopMap", "Aves_Campaign"),
            ("EndlessMode", "D&D_Duality"),
            ("TitleMainMenu", "D&D_MainMenu"),
        };
        foreach ((string scene, string track) in tracks)
        {
            Host.RegisterScene(scene, MusicRoom);
            Host.LoadScene(scene);
            Host.Step();
            AudioSource bgm = Find<AudioSource>("BGM");
            Assert.True(bgm.isPlaying, scene);
            // Assert.Single fails if more than one clip was played on that frame.
            Assert.Equal(track, Assert.Single(bgm.Played).name);
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ATapFiresAnArrowThatPlaysTheBowSound()
    {
        StartBattle();
        // Battle level 1 uses the same track expected for Level7 above.
        Assert.Equal("D&D_RisingKingdoms", Find<AudioSource>("BGM").clip.name);

        // Aimed far above the 40 degree limit: no arrow.
        Program.TapAt(-750, 300);
        Host.Step();
        Assert.Null(GameObject.Find("NormalArrow(Clone)"));

        // The arrow comes the frame after the tap and plays in its Start.
        Program.TapAt(-300, Ground);
        Host.Step();
        Host.Step();
        // The arrow carries its own AudioSource, found by the clone's name.
        AudioSource bow = Find<AudioSource>("NormalArrow(Clone)");
        Assert.True(bow.isPlaying);
        Assert.Equal("Bow", Assert.Single(bow.Played).name);
        Assert.Empty(Host.Errors);
    }
}
