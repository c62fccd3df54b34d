/*
 * Builds a scene with a seagull prefab and a spawner capped at three birds, then steps frames to
 * check spawning, flight and replacement. The asserts treat the view as running from x = -960 to
 * 960 and up to y = 540. Frames last 1/60 s, so each frame moves a bird Speed / 60 = 20 units to
 * the right.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class SeagullTests : World
{
    const float Speed = 1200;

    static void Harbour()
    {
        GameObject gull = Host.MakePrefab("Seagull");
        gull.AddComponent<Image>().sprite = Host.Blank<Sprite>("Seagull");
        gull.AddComponent<SeagullMove>().speed = Speed;
        SeagullSpawner spawner = Obj("SeagullGenerator").AddComponent<SeagullSpawner>();
        spawner.SeagullPrefab = gull;
        spawner.maxSeagulls = 3;
    }

    [Fact]
    public void SeagullsFlyRightAndAreReplacedPastTheEdge()
    {
        Host.RegisterScene("Harbour", Harbour);
        Host.LoadScene("Harbour");
        Transform generator = GameObject.Find("SeagullGenerator").transform;
        // The spawner adds one bird per frame until the cap: 1, 2, 3, then still 3 on the fourth
        // step.
        for (int i = 1; i <= 4; i++)
        {
            Host.Step();
            Assert.Equal(System.Math.Min(i, 3), generator.childCount);
        }
        // Three frames at 20 units each shift the spawn range right by 60.
        Transform first = generator.GetChild(0);
        // Spawned 300 to 1000 left of the view, in its top 30%; three frames of flight since.
        Assert.InRange(first.position.x, -960 - 1000 + Speed / 20, -960 - 300 + Speed / 20);
        Assert.InRange(first.position.y, 540 * 0.7f, 540);

        float x = first.position.x;
        Host.Step();
        Assert.Equal(x + Speed / 60, first.position.x, 2);
        // 600 frames is ample: from about -1960 to 1060 is 3020 units, or 151 frames at 20 units.
        for (int frame = 0; first != null && frame < 600; frame++)
        {
            x = first.position.x;
            Host.Step();
        }
        // Gone the frame it passed the right edge + 100.
        Assert.True(first == null);
        // The last position seen lies within one frame's move of 1060, which is the right edge of
        // 960 plus 100.
        Assert.InRange(x, 1060 - Speed / 60, 1060);
        SeagullSpawner spawner = generator.GetComponent<SeagullSpawner>();
        Assert.Equal(generator.childCount, spawner.currentSeagulls);
        Assert.True(spawner.currentSeagulls < 3);
        // Three more frames refill to the cap, and the newest bird starts left of the view.
        Host.Run(3 / 60f);
        Assert.Equal(3, generator.childCount);
        Assert.Equal(3, spawner.currentSeagulls);
        Assert.True(generator.GetChild(2).position.x < -960);
        Assert.Empty(Host.Errors);
    }
}
