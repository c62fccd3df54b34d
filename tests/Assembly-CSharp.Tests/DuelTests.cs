/*
 * Plays the final duel between Conrad and Raanan in a Level25 scene built here. EnterDuel writes a
 * save and picks level 25 and a difficulty on the campaign map before loading. The tests then run
 * the dialogue clock, tap to walk Conrad in and press EndFightSystem's buttons. Raanan follows a
 * timed routine, so each HP assert counts on the seconds elapsed since contact. The HP values are
 * read from the statics on ConradScript and RaananScript and from the sliders.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class DuelTests : World
{
    [Fact]
    public void AfterTheDialogueATapWalksConradToRaananAndTheButtonsFight()
    {
        EnterDuel();
        EndFightSystem duel = Object.FindObjectOfType<EndFightSystem>();
        Assert.False(Find<Button>("RainOfArrows").interactable);
        Assert.Equal("Text14", Find<SpriteRenderer>("ConradTextCloud").sprite.name);
        // At 14.9 s Raanan's last line, Text8, is still shown. By 15.1 s the dialogue has ended,
        // the cloud is cleared and Rain of Arrows is enabled.
        Host.Run(14.9f);
        Assert.False(EndFightSystem.textEnd);
        Assert.Equal("Text8", Find<SpriteRenderer>("RaananTextCloud").sprite.name);
        Host.Run(0.2f);
        Assert.True(EndFightSystem.textEnd);
        Assert.True(Find<Button>("RainOfArrows").interactable);
        Assert.Null(Find<SpriteRenderer>("RaananTextCloud").sprite);

        // Raanan walks in too; his routine opens with a weak hit the moment they touch.
        Program.TapAt(800, 0);
        // Contact within 2.1 s: Raanan's opening weak hit of 10 takes Conrad from 200 to 190.
        Host.Run(2.1f);
        Transform conrad = GameObject.Find("Conrad").transform;
        float x = conrad.position.x;
        Assert.True(ConradScript.conradCanFight);
        Assert.Equal(200 - 10, ConradScript.staticHP);

        // While blocking, Conrad does not move and takes half of Raanan's weak hit: 190 - 5 = 185,
        // shown on his slider too.
        duel.Block();
        Host.Run(1);
        Assert.Equal(x, conrad.position.x);
        Assert.Equal(190 - 10 * 0.5f, ConradScript.staticHP);
        Assert.Equal(185, Find<Slider>("ConradHP").value);

        // Raanan blocks from his third second to his fifth.
        Host.Run(1.1f);
        // Raanan is blocking now, so Conrad's weak 10 counts as 5 (200 to 195). Two seconds later
        // Raanan's weak hit takes Conrad from 185 to 175.
        duel.Attack1Weak();
        Host.Step();
        Assert.Equal(200 - 10 * 0.5f, RaananScript.staticHP);
        Host.Run(2);
        Assert.Equal(185 - 10, ConradScript.staticHP);
        // Unblocked, the hard attack of 30 takes Raanan from 195 to 165.
        duel.Attack2Hard();
        Host.Step();
        Assert.Equal(195 - 30, RaananScript.staticHP);
        Assert.Equal(165, Find<Slider>("RaananHP").value);

        // Raanan steps back out of reach and rests; a tap takes Conrad up to his front, not his body.
        Host.Run(4.5f);
        // Once Raanan has backed off, Conrad cannot fight until a new tap brings him to Raanan's
        // front.
        Assert.False(ConradScript.conradCanFight);
        Program.TapAt(800, 0);
        Host.Run(3.4f);
        Assert.True(RaananScript.isTired);
        duel.Attack1Weak();
        Host.Step();
        // Tired, Raanan takes 1.5 times damage: a weak 10 counts as 15, leaving 150.
        Assert.Equal(165 - 10 * 1.5f, RaananScript.staticHP);

        // Rested, he walks back in and takes full blows until he blocks again.
        Host.Run(3.5f);
        // Back in and not blocking, he takes the plain 10, leaving 140.
        duel.Attack1Weak();
        Host.Step();
        Assert.Equal(150 - 10, RaananScript.staticHP);
        Assert.Empty(Host.Errors);
    }

    [Theory]
    [InlineData(25)]
    [InlineData(26)]
    public void AShotLeavesRaananAt1AndHisSpeechThenAnAttackEndsTheGameAndSavesTheWin(int progress)
    {
        // progress 25 is a first win of level 25, and 26 is a replay after it was passed.
        EnterDuel(GameDifficulty.Normal, progress);
        WalkToRaanan();
        EndFightSystem duel = Object.FindObjectOfType<EndFightSystem>();
        SpriteRenderer raananCloud = Find<SpriteRenderer>("RaananTextCloud");
        // A 500-damage shot at Raanan's x far exceeds his 200 HP, yet he is held at 1 and his
        // Text10 speech starts.
        GameObject shot = Obj("Shot", null, GameObject.Find("Raanan").transform.position.x, Ground);
        shot.layer = 21;
        Collider<BoxCollider2D>(shot, new Vector2(10, 10), true);
        shot.AddComponent<ShotScript>().damage = 500;
        Host.Step();
        Assert.Equal(1, RaananScript.staticHP);
        Assert.False(EndFightSystem.textEnd);
        Assert.Equal("Text10", raananCloud.sprite.name);

        // Neither the buttons nor Rain of Arrows act during the speech.
        Object.FindObjectOfType<PlayerAbilities>().RainOfArrows();
        duel.Attack2Hard();
        // The skill is still owned and roaIsActive stays unset. The 1 HP at the end of the speech
        // shows that Attack2Hard did nothing either.
        Assert.Contains(SkillType.RainOfArrows, PlayerData.myActualSkills);
        Assert.False(EndFightSystem.roaIsActive);
        Host.Run(3.1f);
        Assert.True(EndFightSystem.textEnd);
        Assert.False(PlayerAbilities.roaEndFightDisable);
        Assert.Null(raananCloud.sprite);
        Assert.Equal(1, RaananScript.staticHP);

        // The finishing weak attack starts the Text9 speech. TheEnd appears between 35.2 s and
        // 35.5 s later, and both fighters are removed.
        duel.Attack1Weak();
        Host.Step();
        Assert.Equal("Text9", raananCloud.sprite.name);
        Assert.False(Find<Button>("RainOfArrows").interactable);
        Host.Run(35.2f);
        Assert.Null(GameObject.Find("TheEnd"));
        Host.Run(0.3f);
        Assert.NotNull(GameObject.Find("TheEnd"));
        Assert.Null(GameObject.Find("Conrad"));
        Assert.Null(GameObject.Find("Raanan"));
        // The win adds 500 to the 1000 gold the save started with.
        Assert.Equal(1000 + 500, PlayerPrefs.GetInt("Gold", 0));
        // PlayerGameLevel is 26 both for a first win and for a replay.
        Assert.Equal(26, PlayerPrefs.GetInt("PlayerGameLevel", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement" + (int)AchievementName.ItsNotOverYet, 0));
        Assert.Equal((int)GameDifficulty.Normal, PlayerPrefs.GetInt("LevelToDifficulty25", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("PerfectToLevel25", 0));
        // Winning level 25, the first time or again, is no record of the bonus levels from 29 on.
        Assert.Equal(0, PlayerPrefs.GetInt("SpecialGameLevel2", 0));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void OnHardRaananHitsTwiceAsHardAndConradsDeathShowsTheScreenAfter3Seconds()
    {
        // Hard is offered only after a Normal win of level 25, so the save records one.
        PlayerPrefs.SetInt("LevelToDifficulty25", (int)GameDifficulty.Normal);
        EnterDuel(GameDifficulty.Hard);
        // On Hard, Raanan's bar tops at 400 and his opening weak hit doubles from 10 to 20.
        Assert.Equal(400, Find<Slider>("RaananHP").maxValue);
        WalkToRaanan();
        Assert.Equal(200 - 20, ConradScript.staticHP);

        // Steps at most 3600 frames until Conrad dies, so a duel that never ends fails rather than
        // hangs.
        for (int frame = 0; frame < 60 * 60 && !EndFightSystem.conradIsDeath; frame++)
        {
            Host.Step();
        }
        Assert.True(ConradScript.staticHP <= 0);
        Assert.Equal(0, Find<Slider>("ConradHP").value);
        // The death screen appears between 2.9 s and 3.1 s after the death.
        Host.Run(2.9f);
        Assert.Null(GameObject.Find("ConradDeadScreen"));
        Host.Run(0.2f);
        Assert.NotNull(GameObject.Find("ConradDeadScreen"));
        Assert.Null(GameObject.Find("Conrad"));
        Assert.Null(GameObject.Find("Raanan"));
        Assert.Empty(Host.Errors);
    }

    /// <summary>
    /// The save with level 25 open (or passed) and Rain of Arrows owned; the map picks level 25.
    /// </summary>
    static void EnterDuel(GameDifficulty difficulty = GameDifficulty.Normal, int progress = 25)
    {
        // Rain of Arrows is owned as Skill0 at level 1. The save starts with 1000 gold, which the
        // win test adds to.
        PlayerPrefs.SetInt("PlayerGameLevel", progress);
        PlayerPrefs.SetInt("Gold", 1000);
        PlayerPrefs.SetInt("Skill0", (int)SkillType.RainOfArrows);
        PlayerPrefs.SetInt("SkillsLevel" + (int)SkillType.RainOfArrows, 1);
        // The scene builder must be registered before the map's choice leads to loading Level25.
        Host.RegisterScene("Level25", Level25);
        Host.LoadScene("MainMenu");
        Host.Step();
        Host.LoadScene("CampaignMap");
        Host.Step();
        CampaignLevelsController map = Object.FindObjectOfType<CampaignLevelsController>();
        map.SelectLevel(25);
        map.SelectDifficulty((int)difficulty);
        Host.LoadScene("Level25");
        Host.Step();
    }

    /// <summary>
    /// The dialogue, then a tap far right: Conrad stops at Raanan's front, Raanan walks into him.
    /// </summary>
    static void WalkToRaanan()
    {
        Host.Run(15.1f);
        Program.TapAt(800, 0);
        Host.Run(2.1f);
    }

    /// <summary>
    /// Conrad on the left, Raanan on the right with a trigger body and, 100 px in front of him, the
    /// object tagged "RaananCollider" where Conrad's walk ends; "ConradCollider" and
    /// "RaananCollider" bound the two walks back.
    /// </summary>
    static void Level25()
    {
        foreach (int i in new[] { 8, 9, 10, 14 })
        {
            Host.AddResource("Texts/Text" + i, Host.Blank<Sprite>("Text" + i));
        }
        Obj("ConradTextCloud", null, -600, 0).AddComponent<SpriteRenderer>();
        Obj("RaananTextCloud", null, 300, 0).AddComponent<SpriteRenderer>();
        Obj("Abilities", null, 0, 300).AddComponent<PlayerAbilities>();
        Obj("ConradCollider", null, -900, Ground);
        Obj("RaananCollider", null, 700, Ground);

        GameObject conrad = Obj("Conrad", null, -600, Ground);
        conrad.AddComponent<Animator>();
        Collider<BoxCollider2D>(conrad, new Vector2(80, 200), false);
        ConradScript conradScript = conrad.AddComponent<ConradScript>();
        conradScript.HP = 200;
        conradScript.conradWeakDMG = 10;
        conradScript.conradStrongDMG = 30;
        conradScript.conradHpBar = Obj("ConradHP").AddComponent<Slider>();

        GameObject raanan = Obj("Raanan", null, 300, Ground);
        raanan.AddComponent<Animator>();
        Collider<BoxCollider2D>(raanan, new Vector2(100, 200), true);
        // This child sits 100 px left of Raanan's centre.
        GameObject front = Obj("RaananFront", raanan.transform, -100, 0);
        front.tag = "RaananCollider";
        Collider<BoxCollider2D>(front, new Vector2(20, 200), true);
        RaananScript raananScript = raanan.AddComponent<RaananScript>();
        raananScript.HP = 200;
        raananScript.raananWeakDMG = 10;
        raananScript.raananStrongDMG = 20;
        // Raanan moves 2 per step toward -x and Conrad, moved by the duel system, 5 toward +x.
        raananScript.speed = new Vector2(2, 0);
        raananScript.direction = new Vector2(-1, 0);
        raananScript.conradBloodSpawn = Obj("ConradBloodSpawn", conrad.transform);
        raananScript.raananHpBar = Obj("RaananHP").AddComponent<Slider>();

        GameObject system = Obj("EndFight");
        EndFightSystem duel = system.AddComponent<EndFightSystem>();
        duel.conrad = conrad;
        duel.raanan = raanan;
        duel.rOAButton = Btn("RainOfArrows").gameObject;
        duel.weakAttackSkillButton = Btn("WeakAttack").gameObject;
        duel.strongAttackSkillButton = Btn("StrongAttack").gameObject;
        duel.blockButton = Btn("Block").gameObject;
        duel.speed = new Vector2(5, 0);
        duel.direction = new Vector2(1, 0);
        duel.theEnd = Obj("TheEnd");
        duel.theEnd.SetActive(false);
        duel.conradDeadScreen = Obj("ConradDeadScreen");
        duel.conradDeadScreen.SetActive(false);
        duel.raananBloodSpawn = Obj("RaananBloodSpawn", raanan.transform);
        duel.raananObjectCollider = front;
        // Three AudioSources each on the duel system and on Raanan.
        for (int i = 0; i < 3; i++)
        {
            system.AddComponent<AudioSource>();
            raanan.AddComponent<AudioSource>();
        }
    }
}
