/*
 * Builds every scene in code and registers each builder with Host under the scene name that
 * Program and the game's scripts load; Register must run before the first Host.LoadScene. The
 * prefabs come from AddPrefabs, handed to Host.Build, and each is added under the Resources path
 * its script loads, such as "Monsters/Ant" or "Weapons/FireArrow". Battle and the boss read
 * monster prefabs back through Resources.Load, so those prefabs must already be registered when
 * they run. The small helpers (Obj, Label, Picture, Btn, Particles, Collider) are shared by all
 * builders.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the host builds them in code: the objects their scripts find by name or
/// hold in fields, with the scripts attached and their inspector values; and the prefabs the
/// scripts load, under their Resources paths. Art stays the stand-in's blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The monsters and the boss's path; the unit shoots from the same height.
    /// </summary>
    public const float Ground = -200;

    /// <summary>
    /// Order matters: Battle fills its enemy slots by index modulo this array's length, so
    /// reordering it changes which monster each slot and each wave id gets.
    /// </summary>
    public static readonly string[] Monsters = { "SmallMonster", "Caterpillar", "Ant" };

    public static void Register()
    {
        Host.RegisterScene("MainMenu", MainMenu);
        Host.RegisterScene("StoryScene", StoryScene);
        Host.RegisterScene("CampaignMap", CampaignMap);
        Host.RegisterScene("LoadingScene", LoadingScene);
        // The battle builder is registered only as "Level1", the level Program selects on the map.
        Host.RegisterScene("Level1", Battle);
        Host.Build(AddPrefabs);
    }

    /// <summary>
    /// SetParent with false keeps the new object's local values, and localPosition is set
    /// afterwards, so x and y are offsets from the parent when there is one and world coordinates
    /// when there is not; the unit's "Shot" at (60, 0) sits 60 to the right of its unit.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static Text Label(string name, Transform parent = null)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    public static Image Picture(string name, Transform parent = null)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    public static Button Btn(string name, Transform parent = null)
    {
        // The Image goes on first so the Button has a graphic on the same object.
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    public static ParticleSystem Particles(string name, Transform parent = null)
    {
        return Obj(name, parent).AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// Box colliders take the full size; circles take half the width as radius, so (60, 100) gives
    /// a radius of 30. Any other Collider2D type only gets its trigger flag set.
    /// </summary>
    public static T Collider<T>(GameObject go, Vector2 size, bool trigger) where T : Collider2D
    {
        T collider = go.AddComponent<T>();
        if (collider is BoxCollider2D box)
        {
            box.size = size;
        }
        else if (collider is CircleCollider2D circle)
        {
            circle.radius = size.x / 2;
        }
        collider.isTrigger = trigger;
        return collider;
    }

    public static void MainMenu()
    {
        // Ten score labels and twelve achievement pictures, named with a number from 1, not 0.
        for (int i = 1; i <= 10; i++)
        {
            Label("Score" + i);
        }
        for (int i = 1; i <= 12; i++)
        {
            Picture("Achievement" + i);
        }
        GameObject menu = Obj("Menu");
        // Program chooses Continue or a new game by whether GameObject.Find still sees this
        // "Continue" button after the first frame, which depends on what SceneManager does with
        // it.
        menu.AddComponent<SceneManager>().continueButton = Btn("Continue").gameObject;
        menu.AddComponent<MainMenuEvents>();
    }

    public static void StoryScene()
    {
        Obj("Story").AddComponent<StartCampaign>();
    }

    public static void CampaignMap()
    {
        GameObject map = Obj("Map");
        map.AddComponent<CampaignLevelsController>();
        map.AddComponent<MainMenuEvents>();
    }

    public static void LoadingScene()
    {
        Label("LoadingSceneText");
        Picture("BG_image");
        Obj("Loading").AddComponent<LoadingScene>();
    }

    /// <summary>
    /// A campaign battle: the battlefield, and monsters walking in from the right in two short
    /// waves.
    /// </summary>
    public static void Battle()
    {
        Battlefield();
        EnemyWavesSystem waves = Obj("Waves").AddComponent<EnemyWavesSystem>();
        waves.enemies = new GameObject[16];
        for (int i = 0; i < waves.enemies.Length; i++)
        {
            // With three monster kinds, slot i gets i % 3: 0 SmallMonster, 1 Caterpillar, 2 Ant, 3
            // SmallMonster, and so on up to 15.
            waves.enemies[i] = Resources.Load("Monsters/" + Monsters[i % Monsters.Length], typeof(GameObject)) as GameObject;
        }
        // Slot 14 would be Ant (14 % 3 = 2); it becomes the boss instead.
        waves.enemies[14] = Resources.Load("Monsters/Boss", typeof(GameObject)) as GameObject;
        waves.monstersIds0 = "0,2";
        waves.monstersIds1 = "1,2";
        for (int i = 2; i < 20; i++)
        {
            // GetField finds only public fields, so each of monstersIds2 to monstersIds19 must
            // exist as one, or SetValue is called on null and throws.
            typeof(EnemyWavesSystem).GetField("monstersIds" + i).SetValue(waves, string.Empty);
        }
    }

    /// <summary>
    /// What every battle has: the HUD and end menu, the tower on the left with the unit on it, the
    /// loadout, the skills and abilities, the music and the monsters' spawn points on the right.
    /// </summary>
    public static void Battlefield()
    {
        foreach (string name in new[] { "Gold", "Score", "Wave", "PerfectWave", "100Accuracy" })
        {
            Label(name);
        }
        Btn("Button");
        Picture("Checkmark");
        Obj("Quad");

        GameObject endMenu = Obj("EndMenu");
        // The end-menu labels are children of EndMenu, so they become findable only with it.
        foreach (string name in new[] { "Time", "Killed", "Accuracy", "Coins", "Perfect", "Congrats", "ScoreEnd", "WavesEnd", "TowerHPEnd" })
        {
            Label(name, endMenu.transform);
        }
        Text koniec = Label("Koniec", endMenu.transform);
        // GameObject.Find skips inactive objects, so "Koniec" cannot be found until something
        // activates the end menu; Program's battle loop waits on exactly that.
        endMenu.SetActive(false);
        GameObject pauseMenu = Obj("PauseMenu");
        pauseMenu.SetActive(false);
        Obj("MenuButtons").AddComponent<MainMenuEvents>();
        GameObject popup = Picture("AchievementPopup").gameObject;
        popup.SetActive(false);
        Obj("Actions").AddComponent<PlayerActions>().achievementPopup = popup;

        // The tower stands at x = -800 and the spawners at x = 1000, so monsters walk right to
        // left; the living one with the smallest x is the one closest to the tower, which is the
        // one Program taps.
        GameObject tower = Obj("Tower", null, -800, Ground);
        tower.AddComponent<SpriteRenderer>().sprite = Host.Blank<Sprite>("LightWoodenTower");
        Collider<BoxCollider2D>(tower, new Vector2(120, 400), false);
        TowerScript towerScript = tower.AddComponent<TowerScript>();
        towerScript.tower = tower;
        towerScript.menuAfterEnd = endMenu;
        towerScript.koniec = koniec;
        towerScript.maxNewWaves = 1;
        towerScript.towerSpecialEffectRange = 600;
        towerScript.towerSpecialEffectDelay = 5;
        towerScript.healthBarSlider = Obj("TowerHP").AddComponent<Slider>();
        towerScript.towerPoisonEffect = Obj("TowerPoisonEffect", tower.transform);
        towerScript.towerFireEffect = Obj("TowerFireEffect", tower.transform);
        towerScript.towerIceEffect = Obj("TowerIceEffect", tower.transform);
        // All three tower effects start hidden.
        foreach (GameObject effect in new[] { towerScript.towerPoisonEffect, towerScript.towerFireEffect, towerScript.towerIceEffect })
        {
            effect.SetActive(false);
        }

        // The scene unit gets a fresh object (no prefab) and stands on the tower at the same
        // point.
        Unit("Unit", null, pauseMenu).transform.position = new Vector3(-800, Ground, 0);

        PlayerData data = Obj("PlayerData").AddComponent<PlayerData>();
        data.tower = tower;
        data.LightWoodenTower = tower.GetComponent<SpriteRenderer>().sprite;
        data.HeavyWoodenTower = Host.Blank<Sprite>("HeavyWoodenTower");
        data.SolidWoodenTower = Host.Blank<Sprite>("SolidWoodenTower");
        data.LightStoneTower = Host.Blank<Sprite>("LightStoneTower");
        data.HeavyStoneTower = Host.Blank<Sprite>("HeavyStoneTower");
        data.BlackTower = Host.Blank<Sprite>("BlackTower");
        data.CrystalTower = Host.Blank<Sprite>("CrystalTower");
        // Each unit type is a Host prefab built like the scene unit, with its own "Shot" child.
        data.Archer = Unit("Archer", Host.MakePrefab("Archer"), pauseMenu);
        data.ArmourdeArcher = Unit("ArmourdeArcher", Host.MakePrefab("ArmourdeArcher"), pauseMenu);
        data.FrostArcher = Unit("FrostArcher", Host.MakePrefab("FrostArcher"), pauseMenu);
        data.GoldenArcher = Unit("GoldenArcher", Host.MakePrefab("GoldenArcher"), pauseMenu);
        data.Spearman = Unit("Spearman", Host.MakePrefab("Spearman"), pauseMenu);
        data.BlackSpearman = Unit("BlackSpearman", Host.MakePrefab("BlackSpearman"), pauseMenu);
        data.FriendlyMonster = Unit("FriendlyMonster", Host.MakePrefab("FriendlyMonster"), pauseMenu);
        data.FireArrowSkill = Btn("FireArrow");
        data.IceArrowSkill = Btn("IceArrow");
        data.PoisonArrowSkill = Btn("PoisonArrow");
        data.NormalArrowSkill = Btn("NormalArrow");
        data.RainOfArrows = Btn("RainOfArrows");
        data.FlameFloor = Btn("FlameFloor");
        data.IceWall = Btn("IceWall");
        data.buttons = new List<Button>();

        foreach (string name in new[] { "FlameSystem", "IcingSystem", "PoisonSystem", "DustParticle", "IceEffect" })
        {
            // Each particle system starts with its renderer off.
            Particles(name).renderer.enabled = false;
        }
        Obj("Skills").AddComponent<PlayerActiveSkills>();
        Obj("Abilities", null, 0, 300).AddComponent<PlayerAbilities>();
        GameObject spikes = Obj("Spikes", null, -600, Ground);
        Collider<BoxCollider2D>(spikes, new Vector2(40, 100), false);
        spikes.AddComponent<SpikesSkill>();

        Obj("BGM").AddComponent<AudioSource>();
        Obj("Music").AddComponent<BGMplayer>();

        foreach (string name in new[] { "SmallSpawner", "AntSpawner", "FlyingMonsterSpawner", "Tripod1Spawner", "Tripod2Spawner", "ExecSpawner", "Boss1Spawner", "Boss2Spawner" })
        {
            Obj(name, null, 1000, Ground);
        }
    }

    /// <summary>
    /// A unit with its weapon, the child "Shot"; scene units and the prefabs PlayerData swaps in.
    /// </summary>
    static GameObject Unit(string name, GameObject prefab, GameObject pauseMenu)
    {
        // With a prefab the components go onto it; without one a new scene object is made with the
        // given name.
        GameObject unit = prefab ?? Obj(name);
        unit.AddComponent<SpriteRenderer>();
        Animator animator = unit.AddComponent<Animator>();
        Host.AnimatorEvent(animator, "isShooting", true, 0.3f, "StopShooting");
        unit.AddComponent<UnitScript>();
        GameObject shot = Obj("Shot", unit.transform, 60, 0);
        // Every weapon is given the pause menu as its mainMenu.
        shot.AddComponent<WeaponScript>().mainMenu = pauseMenu;
        shot.AddComponent<ShotScript>();
        return unit;
    }

    /// <summary>
    /// Shots, monsters, particles, abilities and music under the paths the scripts load.
    /// </summary>
    static void AddPrefabs()
    {
        foreach (string name in new[] { "NormalArrow", "NormalSpear", "NormalAcid", "NormalAcidYellow" })
        {
            Shot(name, "Normal");
        }
        foreach (string element in new[] { "Fire", "Ice", "Poison" })
        {
            Shot(element + "Arrow", element);
            Shot(element + "Spear", element);
        }
        // The exploding spear is an ordinary normal shot with a "Blast" particle child.
        Particles("Blast", Shot("ExplodingSpear", "Normal").transform);
        foreach (string name in new[] { "BloodSystem", "BloodSystemRaanan", "Heal" })
        {
            GameObject particle = Host.MakePrefab(name);
            particle.AddComponent<ParticleSystem>();
            Host.AddResource("Particle/" + name, particle);
        }
        foreach (string name in Monsters)
        {
            // Each common monster has 10 HP, so two 5-damage shots kill it.
            Monster(name, 10, 5, 10);
        }
        // The boss has 100 HP, twenty ordinary shots; its scale of 2 also doubles its 60 by 100
        // collider to 120 by 200 in the world.
        GameObject boss = Monster("Boss", 100, 50, 100);
        boss.transform.localScale = new Vector3(2, 2, 1);
        BossScript bossScript = boss.AddComponent<BossScript>();
        // These loads work only because the loop above already registered both prefabs.
        bossScript.enemies = new[] { Resources.Load("Monsters/SmallMonster", typeof(GameObject)) as GameObject, Resources.Load("Monsters/Caterpillar", typeof(GameObject)) as GameObject };
        boss.AddComponent<MonsterSpecialSkill>();
        boss.AddComponent<FreezeBeamEffect>();
        Obj("Beam", Obj("BeamShooter", boss.transform).transform).AddComponent<SpriteRenderer>();
        Obj("Text1", boss.transform).AddComponent<SpriteRenderer>();

        GameObject flameFloor = Host.MakePrefab("FlameFloor");
        Collider<BoxCollider2D>(flameFloor, new Vector2(300, 100), true);
        Host.AddResource("Abilities/FlameFloor", flameFloor);
        GameObject iceWall = Host.MakePrefab("IceWall");
        Collider<BoxCollider2D>(iceWall, new Vector2(60, 300), true);
        Host.AddResource("Abilities/IceWall", iceWall);
        GameObject rain = Host.MakePrefab("RainOfArrows");
        for (int i = 0; i < 5; i++)
        {
            // Five arrows spread across the prefab at x = -400, -200, 0, 200 and 400.
            ShotScript arrow = Obj("Arrow", rain.transform, i * 200 - 400, 0).AddComponent<ShotScript>();
            arrow.damage = 50;
            arrow.gameObject.tag = "Normal";
            Collider<BoxCollider2D>(arrow.gameObject, new Vector2(20, 60), true);
            arrow.gameObject.AddComponent<ArrowRotator>().arrowRottationTime = 100;
            MovementScript fall = arrow.gameObject.AddComponent<MovementScript>();
            // MovementScript multiplies speed by direction per axis: (1500, 1500) times (0, -1)
            // gives (0, -1500), so each arrow drops 1500 units a second before the speed modifier.
            fall.speed = new Vector2(1500, 1500);
            fall.direction = new Vector2(0, -1);
        }
        Host.AddResource("Abilities/RainOfArrows", rain);

        foreach (string track in new[] { "D&D_RisingKingdoms", "Aves_HorrorBattle", "Aves_IronFist", "Aves_Campaign", "D&D_Duality", "D&D_MainMenu" })
        {
            Host.AddResource("Bgm/" + track, Host.Blank<AudioClip>(track));
        }
    }

    /// <summary>
    /// A shot flies nearly straight: it tips down once, then waits arrowRottationTime seconds.
    /// </summary>
    static GameObject Shot(string name, string element)
    {
        GameObject shot = Host.MakePrefab(name);
        // The tag is the shot's element: "Normal", "Fire", "Ice" or "Poison".
        shot.tag = element;
        shot.AddComponent<SpriteRenderer>();
        shot.AddComponent<AudioSource>().clip = Host.Blank<AudioClip>("Bow");
        Collider<BoxCollider2D>(shot, new Vector2(40, 10), true);
        // Every shot prefab does 5 damage.
        shot.AddComponent<ShotScript>().damage = 5;
        shot.AddComponent<ArrowRotator>().arrowRottationTime = 100;
        // With MovementScript's default direction (1, 0) this gives (1500, 0), 1500 units a second
        // along the shot's own axis.
        shot.AddComponent<MovementScript>().speed = new Vector2(1500, 1500);
        Host.AddResource("Weapons/" + name, shot);
        return shot;
    }

    public static GameObject Monster(string name, float hp, int gold, int points)
    {
        GameObject monster = Host.MakePrefab(name);
        monster.tag = "Monster";
        monster.AddComponent<SpriteRenderer>();
        // When "isDead" turns true, the Animator event calls OnDeathDestroy 0.5 seconds later.
        Host.AnimatorEvent(monster.AddComponent<Animator>(), "isDead", true, 0.5f, "OnDeathDestroy");
        Collider<BoxCollider2D>(monster, new Vector2(60, 100), false);
        HealthScript health = monster.AddComponent<HealthScript>();
        health.HP = hp;
        health.goldReward = gold;
        health.pointsReward = points;
        health.attackDMG = 2;
        health.attackSPD = 1;
        // The HP bar slider is a child, so it moves with its monster.
        health.enemyHpBar = Obj("enemyHPBarSlider", monster.transform).AddComponent<Slider>();
        foreach (string effect in new[] { "FlameEffect2", "IceEffect", "PoisonEffect" })
        {
            // The three status effects start hidden on every monster.
            Particles(effect, monster.transform).renderer.enabled = false;
        }
        // The boss also goes through here, so it is registered as "Monsters/Boss" before its extra
        // components are added.
        Host.AddResource("Monsters/" + name, monster);
        return monster;
    }
}
