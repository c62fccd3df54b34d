/*
 * Runs one enemy's life on the battlefield. Start scales its stats for difficulty and endless
 * wave, and Update moves it by speed times direction; once the tower, spikes or an ice wall block
 * it, Update attacks on an attackSPD timer instead. Shot hits go through EffectOn,
 * DamageCalculation and SetEffectCoroutine, while Update applies the fire, poison and flame-floor
 * ticks. Every path that lowers HP ends in CheckImAlive, which pays rewards once and starts either
 * the death animation or, for a boss, BossSceneSystem. The static imSmashed and bossIsDead are
 * shared by all enemies, and the level 24 boss scene drives the spawned Raanan and Conrad through
 * their own instances of this class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HealthScript : MonoBehaviour
{
    /// <summary>
    /// Static, so every enemy shares it. A boss smash sets it through any enemy other than Conrad
    /// or Raanan, and the smash's end clears it.
    /// </summary>
    public static bool imSmashed;

    /// <summary>
    /// Static flag raised at the end of Scene22 and EndScene; Start resets it to false only for the
    /// boss on level 24.
    /// </summary>
    public static bool bossIsDead;
    /// <summary>
    /// While true, this enemy's Update clears its own status effects every frame and, unless it is
    /// Conrad or Raanan, raises the shared imSmashed.
    /// </summary>
    public bool bossSmashEffect;

    /// <summary>
    /// Compared with ShotScript.isHit in OnTriggerEnter2D: only shots whose isHit differs from this
    /// value deal damage.
    /// </summary>
    public bool isEnemy = true;
    /// <summary>
    /// Units per second on each axis; Update multiplies it component-wise by direction, so the
    /// default (75, 10) with (-1, 0) moves 75 plus Start's random 0–10 to the left and nothing
    /// vertically.
    /// </summary>
    public Vector2 speed = new Vector2(75, 10);
    public Vector2 direction = new Vector2(-1, 0);

    /// <summary>
    /// Marks an enemy that plays the appear animation and the rise, sink and settle sequence in
    /// Update; the three flags below advance in that order through GoUp, GoDown and Stay.
    /// </summary>
    public bool isNeo;
    bool neoRising;
    bool neoSinking;
    bool neoSettling;
    public bool imBoss;

    /// <summary>
    /// Added to the resistance multiplier on every hit against a boss; a positive value makes the
    /// boss take more damage, a negative one less.
    /// </summary>
    public float bossBlockModyficator;
    /// <summary>
    /// Scaled by DifficultyLevelStats and EndlessModeStats before Start copies it into maxHP and
    /// the bar's maxValue.
    /// </summary>
    public float HP;

    public Slider enemyHpBar;


    public int goldReward;
    public int pointsReward;

    public float attackDMG;
    /// <summary>
    /// Seconds between attacks; the shared time field counts up to it.
    /// </summary>
    public float attackSPD;

    public int spawnCost;

    public Animator animator;

    public bool isNearTower;
    /// <summary>
    /// Speed after Start's random bonus. Ice expiry and MonsterCanGo restore speed to it, which
    /// also drops any later angry boost.
    /// </summary>
    public Vector2 startSpeed;
    public bool goingBack;
    /// <summary>
    /// Each resistance becomes a multiplier of 1 minus the value: 0.25 lets 75% through, and 1
    /// blocks everything.
    /// </summary>
    public float fireResistance;
    public float iceResistance;
    public float poisonResistance;
    public float normalResistance;

    /// <summary>
    /// Each susceptibility becomes a multiplier of 1 plus the value: 0.5 makes that element deal
    /// 150%.
    /// </summary>
    public float susceptibilityOnFire;
    public float susceptibilityOnIce;
    public float susceptibilityOnPoison;
    public float susceptibilityOnNormal;

    public bool imConrad;
    public bool imRaanan;
    public bool imRhadamanthys;

    public AudioClip audioAttackSound;
    public AudioClip audioHitSound;
    public AudioClip audioDeathSound;


    /// <summary>
    /// Per-effect tick timers, rebuilt in Start whatever the Inspector holds.
    /// </summary>
    public float[] fireArrowTimeDuration;
    public float[] iceArrowTimeDuration;
    public float[] poisonArrowTimeDuration;



    /// <summary>
    /// Set by the first CheckImAlive that sees HP at or below zero, so the death sequence runs
    /// once; MonsterAttack also reads it because Update keeps running after death.
    /// </summary>
    bool imDead;
    GameObject textCloud;
    GameObject rhadamanthysStopPoint;
    PlayerSkills playerSkills;
    bool rewardAdded;
    /// <summary>
    /// Fixed slow amount taken from the speed at Start; every ice hit subtracts this same amount.
    /// </summary>
    Vector2 speedModyficator;
    float startDMG;
    /// <summary>
    /// Poisoned attack damage, computed once from the start damage, so repeated poison hits don't
    /// compound.
    /// </summary>
    float DMGModyficator;
    bool imOnFire;
    bool imOnIce;
    bool imOnPoison;
    float maxHP;
    /// <summary>
    /// Scratch multipliers shared by DamageCalculation, the fire and poison ticks and the flame
    /// floor; each of them sets both values before using them.
    /// </summary>
    float blockModyficator;
    float susceptibility;
    /// <summary>
    /// Raised on Raanan's own instance in Update; EndScene on the boss polls it through
    /// raananHealthScript.
    /// </summary>
    bool raananAtStopPoint;
    AudioSource audioMove;
    AudioSource audioAttack;
    AudioSource audioHit;
    AudioSource audioDead;
    GameObject conradStopPoint;
    GameObject raananStopPoint;
    bool imOnFlameFloor;
    /// <summary>
    /// Limits the 2.5x speed boost of the two bug types to their first qualifying hit.
    /// </summary>
    bool angryMonster;
    float timeICe;


    /// <summary>
    /// Set from outside this class. When true, the fire and poison ticks use the fixed amounts 0.5
    /// and 0.3 instead of skill stats, and an ice flag set at Start slows by half. The expiry
    /// coroutines and ClearEffects lower them.
    /// </summary>
    public bool towetPoisonEffectDMG;
    public bool towetIceEffectDMG;
    public bool towetFireEffectDMG;
    float flameFloorTimer;
    /// <summary>
    /// One-frame requests that Update reads and then clears.
    /// </summary>
    public bool towetPoisonEffect;
    public bool towetCrystalEffect;

    /// <summary>
    /// Remembers that the move sound was muted, so Update restores it only once.
    /// </summary>
    bool soundIsStoped;


    bool isNearSpikes;
    bool isNearIceWall;
    /// <summary>
    /// Attack timer shared by the tower, spikes and ice wall attacks.
    /// </summary>
    float time;

    /// <summary>
    /// Call after any HP change. The first call with HP at or below zero pays out, stops the enemy,
    /// turns off its particles and collider, and starts the death or boss sequence; later calls do
    /// nothing.
    /// </summary>
    public void CheckImAlive()
    {

        if (HP <= 0 && imDead == false)
        {
            imDead = true;
            if (audio != null)
            {
                audioHit.PlayOneShot(audioHitSound);
            }
            // Runs before the payout, so the skill bonus is included in the coins added below.
            GoldScavenger();
            if (rewardAdded == false)
            {
                TowerScript.coins += goldReward;
                TowerScript.points += pointsReward;
                rewardAdded = true;
            }
            // Looked up by object name on each death; both objects must exist in the scene.
            GameObject.Find("Gold").GetComponent<Text>().text = "Gold: " + TowerScript.coins;
            GameObject.Find("Score").GetComponent<Text>().text = "Score: " + TowerScript.points;
            speed = new Vector2(0,0);
            // Stopping the slow timer keeps it from setting speed back to startSpeed after death,
            // which would start the dead enemy walking again.
            StopCoroutine("ChangeSpeedAfterTime");

            bool audioIsPlayed = false;

            if (audioIsPlayed == false)
            {
                if (audioDead != null)
                {
                    audioDead.PlayOneShot(audioDeathSound);
                }
                audioIsPlayed = true;
            }

            AnimationsOff();
            // With the collider off, further shots and triggers no longer reach this enemy.
            collider2D.enabled = false;
            // A boss gets no death animation here. BossSceneSystem plays the scene for level 22 or
            // 24, and on any other level the boss simply stands with zero speed.
            if (imBoss == true)
            {
                BossSceneSystem();
            }
            else if (isNeo == true)
            {
                animator.SetBool("isNeo", false);
                animator.SetBool("isDead", true);
            }
            else 
            {
                animator.SetBool("isDead", true);
            }
        }
    }

    /// <summary>
    /// Picks the boss scene by the selected level; other levels start no scene.
    /// </summary>
    void BossSceneSystem()
    {
        if ( PlayerData.ActualSelectedLevel == 22)
        {
            StartCoroutine(Scene22());
        }
        if ( PlayerData.ActualSelectedLevel == 24)
        {
            StartCoroutine(EndScene());
        }
    }
    /// <summary>
    /// Walks until this enemy's x drops below RhadamanthysCollider's, then smashes for 2 seconds.
    /// While bossSmashEffect is up, Update raises imSmashed. Afterwards the coroutine clears
    /// imSmashed and sends the boss on at speed 50.
    /// </summary>
    IEnumerator EndSceneStart()
    {
        textCloud = transform.FindChild("Text1").gameObject;
        rhadamanthysStopPoint = GameObject.Find("RhadamanthysCollider");

        while (gameObject.transform.position.x >= rhadamanthysStopPoint.transform.position.x)
        {
            yield return null;
        }
        textCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text1", typeof(Sprite)) as Sprite;
        animator.SetBool("isSmashing", true);
        speed = new Vector2(0, 0);
        bossSmashEffect = true;

        yield return new WaitForSeconds(2f);
        textCloud.GetComponent<SpriteRenderer>().sprite = null;
        bossSmashEffect = false;
        imSmashed = false;
        animator.SetBool("isMoving", true);
        animator.SetBool("isSmashing", false);
        speed = new Vector2(50, 0);
    }

    /// <summary>
    /// Level 22 boss scene, run after the boss's HP reaches zero. Each frame the loop compares x
    /// with RhadamanthysCollider. If the boss is already past it (smaller x), it turns and walks
    /// back at 90 until it is beyond the point again. If it is still short of it, it walks on at 60
    /// until it crosses. Either way it halts, taunts for 3 seconds, turns around, walks off at 90
    /// for 10 seconds and is destroyed.
    /// </summary>
    IEnumerator Scene22()
    {
        textCloud = transform.FindChild("Text1").gameObject;
        rhadamanthysStopPoint = GameObject.Find("RhadamanthysCollider");
        bool imGoingBack = false;
        bool imGoingForward = false;
        bool endSceneStart = false;

        while (endSceneStart == false)
        {
            if (imGoingForward == false && imGoingBack == false)
            {
                if (transform.position.x < rhadamanthysStopPoint.transform.position.x)
                {
                    imGoingBack = true;
                    imGoingForward = false;
                   
                    speed = startSpeed;
                    // Flipping direction.x reverses Update's translation; the second flip when the
                    // point is reached restores the original facing.
                    direction = new Vector2(direction.x * -1, 0);
                    animator.SetBool("isMoving", false);
                    animator.SetBool("isGoingBack", true);
                    speed = new Vector2(90, 0);

                }
            }

            if (imGoingBack == false)
            {
                if (transform.position.x > rhadamanthysStopPoint.transform.position.x)
                {
                    imGoingBack = false;
                    animator.SetBool("isGoingBack", false);
                    animator.SetBool("isMoving", true);

                    imGoingForward = true;
                    speed = new Vector2(60, 0);
                }
            }

            if (imGoingBack == true)
            {
                if (transform.position.x > rhadamanthysStopPoint.transform.position.x)
                {
                    direction = new Vector2(direction.x * -1, 0);
                    animator.SetBool("isGoingBack", false);

                    speed = new Vector2(0, 0);
                    endSceneStart = true;
                }
            }

            if ( imGoingForward == true)
            {
                if ( transform.position.x < rhadamanthysStopPoint.transform.position.x)
                {
                    speed = new Vector2(0, 0);
                    endSceneStart = true;
                }
            }

            yield return null;
        }
        animator.SetBool("isTaunting", true);
        textCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text1", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(3f);
        textCloud.GetComponent<SpriteRenderer>().sprite = null;
        animator.SetBool("isTaunting", false);
  
        speed = startSpeed;
        direction = new Vector2(direction.x * -1, 0);
        animator.SetBool("isGoingBack", true);
        speed = new Vector2(90, 0);
        yield return new WaitForSeconds(10f);
        // Destroy takes effect at the end of the frame, so the bossIsDead line below still runs.
        OnDeathDestroy();
        bossIsDead = true;
    }


    /// <summary>
    /// Level 24 boss scene. It first walks the boss to RhadamanthysCollider from either side at
    /// speed 90, then plays a timed sequence. The boss shows its near-death pose, and Raanan and
    /// Conrad spawn from Resources at their spawners. Once Raanan's own Update reports
    /// raananAtStopPoint, Raanan does its heavy attack and the boss fakes its death. The boss's
    /// sprite and HP bar are then hidden, and Raanan walks back the other way. The boss object
    /// isn't destroyed.
    /// </summary>
    IEnumerator EndScene()
    {
        StopCoroutine(EndSceneStart());
        // These locals shadow the fields of the same names.
        GameObject rhadamanthysStopPoint = GameObject.Find("RhadamanthysCollider");
        GameObject textCloud = transform.FindChild("Text1").gameObject;
        GameObject raanan = Resources.Load("Monsters/Raanan", typeof(GameObject)) as GameObject;
        GameObject raananSpawner = GameObject.Find("RaananSpawner");
        GameObject conrad = Resources.Load("Monsters/Conrad", typeof(GameObject)) as GameObject;
        GameObject conradSpawner = GameObject.Find("ConradSpawner");
        bool imGoingBack = false;
        bool imGoingForward = false;
        bool endSceneStart = false;

        // Coming from the far side, the going-back branch stops at x >= the point; from the near
        // side, the forward branch stops at x <= it. Either way the loop ends on the frame the
        // point is crossed.
        while (endSceneStart == false)
        {
            if (imGoingBack == true)
            {
                if (transform.position.x == rhadamanthysStopPoint.transform.position.x)
                {
                    speed = new Vector2(0, 0);
                    endSceneStart = true;
                }
            }

            if (imGoingForward == false && imGoingBack == false)
            {
                if (transform.position.x < rhadamanthysStopPoint.transform.position.x)
                {
                    imGoingBack = true;
                    imGoingForward = false;

                    speed = startSpeed;
                    direction = new Vector2(direction.x * -1, 0);
                    animator.SetBool("isMoving", false);
                    animator.SetBool("isGoingBack", true);
                    speed = new Vector2(90, 0);

                }
            }

            if (imGoingBack == false)
            {
                if (transform.position.x > rhadamanthysStopPoint.transform.position.x)
                {
                    imGoingBack = false;
                    animator.SetBool("isGoingBack", false);
                    animator.SetBool("isMoving", true);

                    imGoingForward = true;
                    speed = new Vector2(90, 0);
                }
            }

            if (imGoingBack == true)
            {
                if (transform.position.x >= rhadamanthysStopPoint.transform.position.x)
                {
                    speed = new Vector2(0, 0);
                    endSceneStart = true;
                }
            }

            if (imGoingForward == true)
            {
                if (transform.position.x <= rhadamanthysStopPoint.transform.position.x)
                {
                    speed = new Vector2(0, 0);
                    endSceneStart = true;
                }
            }

            yield return null;
        }
        animator.SetBool("isNearDeath", true);
        animator.SetBool("isGoingBack", false);
        animator.SetBool("isMoving", false);
        textCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text3", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(4f);

        // Instantiate names the copies with a (Clone) suffix, which the Find calls below depend
        // on; Find returns the first active object with that name.
        Instantiate(raanan, raananSpawner.transform.position, raananSpawner.transform.rotation);
        Instantiate(conrad, conradSpawner.transform.position, conradSpawner.transform.rotation);

        // Text5 and Text12 are child objects of the spawned prefabs, used as speech clouds.
        GameObject raananTextCloud = GameObject.Find("Raanan(Clone)").transform.FindChild("Text5").gameObject;
        Animator raananAnimator = GameObject.Find("Raanan(Clone)").GetComponent<Animator>();
        HealthScript raananHealthScript = GameObject.Find("Raanan(Clone)").GetComponent<HealthScript>();

        GameObject conradTextCloud = GameObject.Find("Conrad(Clone)").transform.FindChild("Text12").gameObject;
        Animator conradAnimator = GameObject.Find("Conrad(Clone)").GetComponent<Animator>();
        HealthScript conradHealthScript = GameObject.Find("Conrad(Clone)").GetComponent<HealthScript>();

        textCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text4", typeof(Sprite)) as Sprite;
        raananAnimator.SetBool("isAttacking", false);
        raananAnimator.SetBool("isMoving", true);
        conradAnimator.SetBool("isIdle", false);
        conradAnimator.SetBool("isMoving", true);





        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text5", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(5f);

        // Waits until Raanan's own Update has walked it to RaananCollider and raised
        // raananAtStopPoint.
        while (raananHealthScript.raananAtStopPoint == false)
        {
            yield return null;
        }
        // The sequence moves on only once Raanan has stopped: Conrad walks for 1 second and then
        // idles, and Raanan starts its heavy attack.
        conradAnimator.SetBool("isMoving", true);
        yield return new WaitForSeconds(1f);
        conradAnimator.SetBool("isIdle", true);
        conradAnimator.SetBool("isMoving", false);


        raananAnimator.SetBool("isMoving", false);
        raananAnimator.SetBool("isHeavyAttacking", true);
        textCloud.GetComponent<SpriteRenderer>().sprite = null;
        yield return new WaitForSeconds(2.5f);

        animator.SetBool("isNearDeath", false);
        animator.SetBool("isDeadFake", true);

        raananAnimator.SetBool("isIdle", true);

        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        raananAnimator.SetBool("isHeavyAttacking", false);
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text12", typeof(Sprite)) as Sprite;
        
        yield return new WaitForSeconds(3f);
        // The boss object stays alive but invisible, with its HP bar hidden.
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.FindChild("enemyHPBarSlider").gameObject.SetActive(false);
        PlayerAbilities.playRoA = true;

        yield return new WaitForSeconds(4f);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text6", typeof(Sprite)) as Sprite;
        raananAnimator.SetBool("isIdle", false);
        raananAnimator.SetBool("isMoving", true);
        // Flipping Raanan's direction makes its Update move it away. Its stop check no longer
        // runs, because raananAtStopPoint is already true.
        raananHealthScript.direction = new Vector2(raananHealthScript.direction.x * -1, 0);
        raananHealthScript.speed = new Vector2(70, 0);

        conradTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text13", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(9f);
        bossIsDead = true;
        // Counts the kill without calling Destroy, unlike OnDeathDestroy.
        OnEndSceneBossDeath();



       

    }

    
    /// <summary>
    /// Order matters here. Stats are scaled first and the random speed bonus is added next. Only
    /// then are startSpeed, the ice slow amount, the poison damage and maxHP taken from the scaled
    /// values.
    /// </summary>
    void Start()
    {

        DifficultyLevelStats();
        EndlessModeStats();

        // Each enemy gets its own x bonus between 0 and 10; y is unchanged.
        speed += new Vector2(Random.Range(0f, 10f), 0);
        playerSkills = new PlayerSkills();
        animator = GetComponent<Animator>();
        if (isNeo == true)
        {
            animator.SetBool("isNeo", true);
            neoRising = true;
        }
        startSpeed = speed;

        // Example: speed.x 80 and iceArrowSpearStats[1] 40 give a modifier of 32. One ice hit
        // leaves 48 and a second leaves 16. A third would go to -16, and SetEffectCoroutine raises
        // it to the floor of 10.
        speedModyficator = speed * (PlayerActiveSkills.iceArrowSpearStats[1] / 100f);
        if (towetIceEffectDMG == false)
        {
            speedModyficator = speed * (PlayerActiveSkills.iceArrowSpearStats[1] / 100f);
        }
        else
        {
            // Tower ice uses a fixed half-speed slow instead of the skill stat.
            speedModyficator = speed * 0.5f;
        }
        startDMG = attackDMG;
        // Example: attackDMG 20 and poisonArrowSpearStats[1] 50 give 10, the damage this enemy
        // deals while poisoned.
        DMGModyficator = attackDMG * (PlayerActiveSkills.poisonArrowSpearStats[1] / 100f);
        // Index 0 accumulates this enemy's tick time.
        fireArrowTimeDuration = new float[2];
        iceArrowTimeDuration = new float[2];
        poisonArrowTimeDuration = new float[2];
        fireArrowTimeDuration[1] = 1;
        iceArrowTimeDuration[1] = 1;
        poisonArrowTimeDuration[1] = 1;
        if (enemyHpBar != null)
        {
            enemyHpBar.maxValue = HP;
        }
        animator = GetComponent<Animator>();
        maxHP = HP;

        // AudioSources are assigned by their order on the object: hit, attack, move, death. A
        // prefab with fewer sources leaves the later fields null.
        AudioSource[] audioPieces = GetComponents<AudioSource>();
        if (audioPieces.Length >= 1)
        {
            audioHit = audioPieces[0];
        }
        if (audioPieces.Length >= 2)
        {
            audioAttack = audioPieces[1];
        }
        if (audioPieces.Length >= 3)
        {
            audioMove = audioPieces[2];

        }
        if (audioPieces.Length >= 4)
        {
            audioDead = audioPieces[3];
        }
        
        // Every enemy looks these up, but only Conrad and Raanan read them in Update; Find returns
        // null when the scene lacks them.
        conradStopPoint = GameObject.Find("ConradCollider");
        raananStopPoint = GameObject.Find("RaananCollider");

        // bossIsDead is static and outlives the scene, so the level 24 boss clears it when it
        // starts.
        if (imBoss == true && PlayerData.ActualSelectedLevel == 24)
        {
            bossIsDead = false;
        }
    }

    public void MoveFromAppear()
    {
        animator.SetBool("isNeo", false);
    }

    /// <summary>
    /// Easy halves HP and damage, and halves both rewards with a floor of 1. Gold 5 gives (int)2.5
    /// = 2; gold 1 gives 1, since 0.5 is under 1; even 0 becomes 1. Hard multiplies HP by 2.3 and
    /// damage and gold by 2, and leaves points unchanged. Other difficulties change nothing, and
    /// Endless is skipped entirely.
    /// </summary>
    void DifficultyLevelStats()
    {
        if (PlayerData.levelDifficulty != GameDifficulty.Endless)
        {
            if (PlayerData.levelDifficulty == GameDifficulty.Easy)
            {
                HP = HP * 0.5f;
                attackDMG = attackDMG * 0.5f;
                if ((goldReward * 0.5f) < 1)
                {
                    goldReward = 1;
                }
                else
                {
                    goldReward = (int)(goldReward * 0.5f);
                }

                if ((pointsReward * 0.5f) < 1)
                {
                    pointsReward = 1;
                }
                else
                {
                    pointsReward = (int)(pointsReward * 0.5f);
                }             
            }
            else if (PlayerData.levelDifficulty == GameDifficulty.Hard)
            {
                HP = HP * 2.3f;
                attackDMG = attackDMG * 2f;
                goldReward = goldReward * 2;
            }
        }
    }

    /// <summary>
    /// Adds a wave-based bonus on top of whatever DifficultyLevelStats left, keyed on
    /// EndlessMode.isEndlessMode rather than the difficulty. Waves under 31 get none. Example: wave
    /// 70 with HP 100 and attackDMG 10 gives HP 210 and damage 19.
    /// </summary>
    void EndlessModeStats()
    {
        if (EndlessMode.isEndlessMode == true)
        {

            if (EndlessMode.waveNumber >= 31 && EndlessMode.waveNumber < 61)
            {
                attackDMG = attackDMG + attackDMG * 0.7f;
                HP = HP + HP * 0.8f;
            }
            else if (EndlessMode.waveNumber >= 61 && EndlessMode.waveNumber < 91)
            {
                attackDMG = attackDMG + attackDMG * 0.9f;
                HP = HP + HP * 1.1f;
            }
            else if (EndlessMode.waveNumber >= 91 && EndlessMode.waveNumber < 121)
            {
                attackDMG = attackDMG + attackDMG * 1f;
                HP = HP + HP * 1.5f;
            }
            else if (EndlessMode.waveNumber >= 121 && EndlessMode.waveNumber < 151)
            {
                attackDMG = attackDMG + attackDMG * 1.4f;
                HP = HP + HP * 1.9f;
            }
            else if (EndlessMode.waveNumber >= 151)
            {
                attackDMG = attackDMG + attackDMG * 2.5f;
                HP = HP + HP * 2.5f;
            }
        }
    }

    /// <summary>
    /// Called only from CheckImAlive's first run, so the bonus is added once per enemy.
    /// </summary>
    void GoldScavenger()
    {
        // Gold Scavenger adds its level (1–5) to the gold reward. Any other level value adds nothing.
        if (playerSkills.DoIHaveThisSkill((int)SkillType.GoldScavenger) == true)
        {
            switch (PlayerData.skillsLevel[(int)SkillType.GoldScavenger])
            {
                case 1:
                    goldReward = goldReward + 1;
                    break;
                case 2:
                    goldReward = goldReward + 2;
                    break;
                case 3:
                    goldReward = goldReward + 3;
                    break;
                case 4:
                    goldReward = goldReward + 4;
                    break;
                case 5:
                    goldReward = goldReward + 5;
                    break;
            }
        }
    }

    /// <summary>
    /// Re-applies flame floor, ice wall and spike contact on every physics step of the overlap. The
    /// ice wall is matched here as IceWall(Clone), but as IceWallPart in OnTriggerEnter2D.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.name == "FlameFloor(Clone)" && (PlayerAbilities.flameFloorActivation == false))
        {
            imOnFlameFloor = true;
        }
        if (collider.name == "IceWall(Clone)" && (PlayerAbilities.iceWallActivation == false))
        {
            MonsterIsNearIceWall();
        }
        if (collider.name == "Spikes" || collider.name == "SpikesNormal")
        {
            MonsterIsNearSpikes();
        }

    }

    /// <summary>
    /// Subtracts one shot from HP. The base is the shot's damage, plus normalArrowSpearStats[0]
    /// when the active skill is NormalArrow. That base is doubled with Double Damage Arrow, then
    /// multiplied by 1 minus resistance and by 1 plus susceptibility. Example: damage 10,
    /// fireResistance 0.2 and susceptibilityOnFire 0.5 give 10 × 0.8 × 1.5 = 12, or 24 when
    /// doubled.
    /// </summary>
    void DamageCalculation(Collider2D collider, ShotScript shot)
    {
        // A tag outside these four leaves both multipliers as the last damage path set them.
        if (collider.tag == "Fire")
        {
            blockModyficator = (1 - fireResistance);
            susceptibility = (1 + susceptibilityOnFire);
        }
        else if (collider.tag == "Ice")
        {
            blockModyficator = (1 - iceResistance);
            susceptibility = (1 + susceptibilityOnIce);
        }
        else if (collider.tag == "Poison")
        {
            blockModyficator = (1 - poisonResistance);
            susceptibility = (1 + susceptibilityOnPoison);
        }
        else if (collider.tag == "Normal")
        {
            blockModyficator = (1 - normalResistance);
            susceptibility = (1 + susceptibilityOnNormal);
        }

        if (imBoss == true)
        {
            blockModyficator = blockModyficator + bossBlockModyficator;
            // Once a boss is at or below 30% of maxHP, fire hits deal nothing, because the
            // multiplier is set to 0 after the boss bonus is added.
            if (HP <= 0.3f * maxHP && collider.tag == "Fire")
            {
                blockModyficator = 0;
            }
        }



        // The bonus depends on the player's currently selected skill, not on the shot that hit.
        if (PlayerActiveSkills.actualActiveSkill == SkillType.NormalArrow)
        {
            // Double Damage Arrow doubles the hit.
            if (playerSkills.DoIHaveThisSkill((int)SkillType.DoubleDamageArrow) == true)
            {
                HP = HP - ((shot.damage + PlayerActiveSkills.normalArrowSpearStats[0]) * 2 * blockModyficator * susceptibility);
            }
            else
            {
                HP = HP - ((shot.damage + PlayerActiveSkills.normalArrowSpearStats[0]) * blockModyficator * susceptibility);
            }

        }
        else
        {
            if (playerSkills.DoIHaveThisSkill((int)SkillType.DoubleDamageArrow) == true)
            {
                HP = HP - (shot.damage * 2 * blockModyficator * susceptibility);
            }
            else
            {
                HP = HP - (shot.damage * blockModyficator * susceptibility);
            }
        }
    }

    /// <summary>
    /// Step order matters. EffectOn stops a running expiry timer before SetEffectCoroutine starts a
    /// fresh one, so a repeat hit restarts the full duration. Damage is applied before the bar
    /// update and the death check.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.name == "FlameFloor(Clone)" && (PlayerAbilities.flameFloorActivation == false))
        {
            imOnFlameFloor = true;
        }
        if (collider.name == "IceWallPart" && (PlayerAbilities.iceWallActivation == false))
        {
            MonsterIsNearIceWall();
        }
        ShotScript shot = collider.gameObject.GetComponent<ShotScript>();
        // A collider with ShotScript must also carry ArrowRotator, since arrow.arrowType is read
        // without a null check.
        ArrowRotator arrow = collider.gameObject.GetComponent<ArrowRotator>();
        if (shot != null)
        {
            if (shot.isHit != isEnemy)
            {
                if (angryMonster == false)
                {

                    // These two bug types speed up 2.5x on their first hit. startSpeed isn't
                    // changed, so ice expiry or MonsterCanGo returns them to the old speed.
                    if (name == "SmallBugPerfect(Clone)" || name == "CaterpillarPerfect(Clone)")
                    {
                        speed = speed * 2.5f;
                        angryMonster = true;
                    }
                }

                Instantiate(Resources.Load("Particle/BloodSystem"), shot.transform.position, shot.transform.rotation);
                if (audioHit != null)
                {
                    audioHit.PlayOneShot(audioHitSound);
                }
                PlayerData.hittedEnemys++;
                PlayerData.hittedEnemysEndless++;
                EffectOn(arrow.arrowType);
                // The exploding spear runs its own skill and is left alive; other shots are
                // destroyed below.
                if (collider.name == "ExplodingSpear(Clone)")
                {
                    collider.GetComponent<ArrowRotator>().ExplodingSpearSkill();
                }
                DamageCalculation(collider, shot);
                if (enemyHpBar != null)
                {
                    enemyHpBar.value = HP;
                }
                SetEffectCoroutine(arrow.arrowType);
                // The collider is switched back on while HP stays positive; CheckImAlive below
                // switches it off once HP is gone.
                if (HP > 0)
                {
                    collider2D.enabled = true;
                }
                if (shot.name != "ExplodingSpear(Clone)")
                {
                    Destroy(shot.gameObject);
                }
                CheckImAlive();
            }
        }
    }

    /// <summary>
    /// Drops every status flag and particle, but running expiry coroutines continue and still
    /// restore speed and damage when they end.
    /// </summary>
    void ClearEffects()
    {
        imOnFire = false;
        imOnIce = false;
        imOnPoison = false;
        towetPoisonEffectDMG = false;
        towetFireEffectDMG = false;
        towetIceEffectDMG = false;
        AnimationsOff();
    }
    /// <summary>
    /// Leaving the floor also hides the fire particles, including those of an arrow burn that is
    /// still ticking.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "FlameFloor(Clone)")
        {
            imOnFlameFloor = false;
            FireAnimationOff();
        }
    }

    void AnimationsOff()
    {
        FireAnimationOff();
        IceAnimationOff();
        PoisonAnimationOff();
    }

    /// <summary>
    /// Raises the status flag and shows its particles. If the status is already on, its pending
    /// expiry coroutine is stopped by name; this works because SetEffectCoroutine starts them by
    /// name. Without the stop, an old ice timer would reset speed in the middle of a new slow.
    /// </summary>
    void EffectOn(SkillType effectType)
    {
        if (effectType == SkillType.FireArrow)
        {
            if (imOnFire == true)
            {
                StopCoroutine("EndFireAfterTime");
            }
            imOnFire = true;
            FireAnimationOn();
        }
        if (effectType == SkillType.IceArrow)
        {
            if (imOnIce == true)
            {
                StopCoroutine("ChangeSpeedAfterTime");
            }
                imOnIce = true;
                IceAnimationOn();
        }
        if (effectType == SkillType.PoisonArrow)
        { 

            if (imOnPoison == true)
            {
                StopCoroutine("ChangeDMGAfterTime");
            }
                imOnPoison = true;
                PoisonAnimationOn();
            
        }
    }

    /// <summary>
    /// Starts the status timer, with the duration stat cast to int, so 2.7 seconds becomes 2. Fire
    /// and poison take their duration from index 0 of their stats. Ice takes its duration from
    /// iceArrowSpearStats[0] and first subtracts speedModyficator, stacking with earlier hits down
    /// to a floor of 10.
    /// </summary>
    void SetEffectCoroutine(SkillType effectType)
    {
        if (effectType == SkillType.FireArrow)
        {
            StartCoroutine("EndFireAfterTime", (int)PlayerActiveSkills.fireArrowSpearStats[0]);

        }

        if (effectType == SkillType.IceArrow)
        {
            speed -= speedModyficator;

            if (speed.x < 10)
            {
                speed.Set(10, speed.y);
            }
                
            
            StartCoroutine("ChangeSpeedAfterTime", (int)PlayerActiveSkills.iceArrowSpearStats[0]);
        }
        if (effectType == SkillType.PoisonArrow)
        {
            // Assigned rather than subtracted, so several poison hits leave the damage at the same
            // reduced value.
            attackDMG = DMGModyficator;
            StartCoroutine("ChangeDMGAfterTime", (int)PlayerActiveSkills.poisonArrowSpearStats[0]);
        }


    }

    void HideEnemyHPBar()
    {
        if (audio != null)
        {
            audio.Play();
        }
        transform.Find("enemyHPBarSlider").gameObject.SetActive(false);
        collider2D.enabled = false;
    }

    /// <summary>
    /// Counts the kill for the player, the wave and the live enemy count, then destroys the object.
    /// </summary>
    void OnDeathDestroy()
    {
        PlayerData.EnemysKilled++;
        EnemyWavesSystem.enemysKillesInThisWave++;
        PlayerData.EnemysNumber--;
        Destroy(gameObject);
    }

    void OnEndSceneBossDeath()
    {
        PlayerData.EnemysKilled++;
        EnemyWavesSystem.enemysKillesInThisWave++;
        PlayerData.EnemysNumber--;
    }

    /// <summary>
    /// Called every frame while imOnFire is set. Frame time accumulates in index 0, and a tick
    /// fires once it reaches 0.1 s; the counter then resets to 0, dropping the excess. Each tick
    /// removes fireArrowTimeDuration's stat fireArrowSpearStats[1], or 0.5 for tower fire, times
    /// the fire multipliers. With stat 2, resistance 0.5 and no susceptibility, that is 1 per tick,
    /// about 10 per second.
    /// </summary>
    void OnFireEffect()
    {
        fireArrowTimeDuration[0] += Time.deltaTime; 
        if (fireArrowTimeDuration[0] >= 0.1f)
        {
            blockModyficator = (1 - fireResistance);
            susceptibility = (1 + susceptibilityOnFire);
            if (towetFireEffectDMG == false)
            {
                HP -= PlayerActiveSkills.fireArrowSpearStats[1] * blockModyficator * susceptibility;
            }
            else
            {
                HP -= 0.5f * blockModyficator * susceptibility;
            }
            CheckImAlive();
            fireArrowTimeDuration[0] = 0;
        }
    }

    void FireAnimationOn()
    {
        if (transform.FindChild("FlameEffect2") != null)
        {
            transform.FindChild("FlameEffect2").GetComponent<ParticleSystem>().renderer.enabled = true;

        }
    }

    void FireAnimationOff()
    {
        if (transform.FindChild("FlameEffect2") != null)
        {
            transform.FindChild("FlameEffect2").GetComponent<ParticleSystem>().renderer.enabled = false;

        }
    }
    void IceAnimationOn()
    {
        if (transform.FindChild("IceEffect") != null)
        {
            transform.FindChild("IceEffect").GetComponent<ParticleSystem>().renderer.enabled = true;

        }
    }

    void IceAnimationOff()
    {
        if (transform.FindChild("IceEffect") != null)
        {
            transform.FindChild("IceEffect").GetComponent<ParticleSystem>().renderer.enabled = false;

        }
    }
    void PoisonAnimationOn()
    {
        if (transform.FindChild("PoisonEffect") != null)
        {
            transform.FindChild("PoisonEffect").GetComponent<ParticleSystem>().renderer.enabled = true;

        }

    }

    void PoisonAnimationOff()
    {
        if (transform.FindChild("PoisonEffect") != null)
        {
            transform.FindChild("PoisonEffect").GetComponent<ParticleSystem>().renderer.enabled = false;

        }

    }

    /// <summary>
    /// The seconds come from the int cast in SetEffectCoroutine; EffectOn stops this coroutine by
    /// name when fire is refreshed.
    /// </summary>
    IEnumerator EndFireAfterTime(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        FireAnimationOff();
        imOnFire = false;
        towetFireEffectDMG = false;
    }
    /// <summary>
    /// Sets speed back to startSpeed outright, which undoes every stacked ice hit at once.
    /// </summary>
    IEnumerator ChangeSpeedAfterTime(int seconds)
    {

        yield return new WaitForSeconds(seconds);
        speed = startSpeed;
        IceAnimationOff();
        imOnIce = false;
        towetIceEffectDMG = false;
    }
    /// <summary>
    /// Restores the damage saved in Start.
    /// </summary>
    IEnumerator ChangeDMGAfterTime(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        attackDMG = startDMG;
        PoisonAnimationOff();
        imOnPoison = false;
        towetPoisonEffectDMG = false;
    }


    void OnIceEffect()
    {
    }
    /// <summary>
    /// Uses the same 0.1 s tick as the fire burn, taking poisonArrowSpearStats[2] per tick, or 0.3
    /// for tower poison.
    /// </summary>
    void OnPoisonEffect()
    {
        poisonArrowTimeDuration[0] += Time.deltaTime;
        if (poisonArrowTimeDuration[0] >= 0.1f)
        {
            blockModyficator = (1 - poisonResistance);
            susceptibility = (1 + susceptibilityOnPoison);
            if (towetPoisonEffectDMG == false)
            {
                HP -= PlayerActiveSkills.poisonArrowSpearStats[2] * blockModyficator * susceptibility;
            }
            else
            {
                HP -= 0.3f * blockModyficator * susceptibility;
            }
            poisonArrowTimeDuration[0] = 0;
            CheckImAlive();
        }
    }



    /// <summary>
    /// Fired by Invoke half a second after rising began; switches from rising to sinking.
    /// </summary>
    void GoUp()
    {
        neoRising = false;
        neoSinking = true;
      
    }

    /// <summary>
    /// Ends sinking and starts settling.
    /// </summary>
    void GoDown()
    {
        neoSinking = false;
        neoSettling = true;
    }

    /// <summary>
    /// Ends the Neo sequence; the position line leaves the enemy where it is.
    /// </summary>
    void Stay()
    {
        transform.position = transform.position;
        neoSettling = false;
    }
    void Update()
    {
        if (isNeo == true)
        {
            // While rising, the enemy climbs one unit per frame, then sinks one unit per frame.
            // Each phase lasts about half a second, until the scheduled method flips the flags.
            if (neoRising == true)
            {
                transform.position += new Vector3(0, 1, 0);
                Invoke("GoUp", 0.5f);
            }
           
            if (neoSinking == true)
            {
                transform.position -= new Vector3(0, 1, 0);
                Invoke("GoDown", 0.5f);
            }
            if (neoSettling == true)
            {
                Invoke("Stay", 0);
            }
        }
        // direction scales each axis of speed, and Time.deltaTime turns the step from per frame
        // into per second.
        Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
        movement *= Time.deltaTime;
        // Blocked states take priority in this order: spikes, then ice wall, then tower. The final
        // branch runs only when isNearTower is set.
        if (isNearTower == false && isNearSpikes == false && isNearIceWall == false)
        {
            transform.Translate(movement);
        }
        else if (isNearSpikes == true)
        {
            MonsterAttackSpikes();

        }
        else if (isNearIceWall == true)
        {
            MonsterAttackIceWall();
        }
        else
        {
            MonsterAttack();
        }

        // EffectOn only raises the flag and particles; no expiry timer starts here. Poison ticks
        // therefore go on until a ChangeDMGAfterTime run or ClearEffects clears imOnPoison.
        if (towetPoisonEffect == true)
        {
            EffectOn(SkillType.PoisonArrow);
            towetPoisonEffect = false;
        }

        if (towetCrystalEffect == true)
        {
            // TowerScript.towerAnimationNumber picks the element: 1 fire, 2 ice, 3 poison; any
            // other value applies nothing. The matching towetFireEffectDMG, towetIceEffectDMG or
            // towetPoisonEffectDMG flag switches the ticks to the fixed tower amounts.
            switch (TowerScript.towerAnimationNumber)
            {
                case 1:
                    EffectOn(SkillType.FireArrow);
                    towetFireEffectDMG = true;
                    TowerScript.towerAnimationNumber = 1;
                    break;
                case 2:
                    EffectOn(SkillType.IceArrow);
                    towetIceEffectDMG = true;
                    TowerScript.towerAnimationNumber = 2;
                    break;
                case 3:
                    EffectOn(SkillType.PoisonArrow);
                    towetPoisonEffectDMG = true;
                    TowerScript.towerAnimationNumber = 3;
                    break;
                default:
                    break;
            }
            towetCrystalEffect = false;
        }



       

        if (imOnFire == true)
        {
            OnFireEffect();
        }
        if (imOnPoison == true)
        {
            OnPoisonEffect();
        }
      

      // Every full second on the floor deals 5 times the fire multipliers; fireResistance 0.5 with
      // no susceptibility gives 2.5. When the floor ability ends, only the particles go off, and
      // imOnFlameFloor stays set until the trigger is exited.
      if (imOnFlameFloor == true && PlayerAbilities.fireFloorIsEnded == false)
        {
            blockModyficator = (1 - fireResistance);
            susceptibility = (1 + susceptibilityOnFire);
            flameFloorTimer += Time.deltaTime;
            if (flameFloorTimer > 1)
            {
                HP -= 5f * blockModyficator * susceptibility;

                FireAnimationOn();
                flameFloorTimer = 0;
                CheckImAlive();
            }
        }
      else if(imOnFlameFloor == true && PlayerAbilities.fireFloorIsEnded == true)
        {
            FireAnimationOff();
        }
        if (enemyHpBar != null)
        {
            enemyHpBar.value = HP;
        }

        if (bossSmashEffect == true)
        {
            ClearEffects();
            if (imConrad == false && imRaanan == false)
            {
                imSmashed = true;
            }

        }

        // While a boss smash lasts, it kills every ordinary enemy: no boss, Raanan or Conrad.
        if (imSmashed == true && imBoss == false && imRaanan == false && imConrad == false )
        {
            HP = 0;
            CheckImAlive();
        }

        if (HP <= (0.2f * maxHP) && imBoss == true)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0);
        }

        if (imConrad == true)
        {
            // Conrad's check has no flag, so its speed is zeroed on every frame it stands at or
            // past ConradCollider.
            if (gameObject.transform.position.x >= conradStopPoint.transform.position.x)
            {
                speed = new Vector2(0, 0);
            }
        }

        // Raanan halts at RaananCollider and signals EndScene through raananAtStopPoint.
        if (raananAtStopPoint == false && imRaanan == true)
        {
            // Checked only until the flag is set, so the walk-off that EndScene later gives Raanan
            // isn't stopped again.
            if (gameObject.transform.position.x <= raananStopPoint.transform.position.x)
            {
                speed = new Vector2(0, 0);
                raananAtStopPoint = true;

            }
        }
        // Mutes the move sound when the enemy isn't moving forward or play is paused or stopped.
        // The next block restores volume 0.8 once all three conditions clear, and soundIsStoped
        // keeps that restore from repeating.
        if (speed.x <= 0 || PlayerData.pauseIsOn == true || (TowerScript.gameIsStoped == true && soundIsStoped == false))
        {
            if (audioMove != null)
            {
                audioMove.volume = 0;
                soundIsStoped = true;
            }
        }
        if (speed.x > 0 && PlayerData.pauseIsOn == false && TowerScript.gameIsStoped == false && soundIsStoped == true)
        {
            if (audioMove != null)
            {
                audioMove.volume = 0.8f;
                soundIsStoped = false;
            }
        }
    }

    /// <summary>
    /// Solid contact with Spikes or the Tower blocks the enemy; OnTriggerStay2D also catches Spikes
    /// and SpikesNormal as triggers.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "Spikes")
        {
            MonsterIsNearSpikes();
        }
        else if (other.gameObject.name == "Tower")
        {
            MonsterIsNearTower();
        }
    }

    /// <summary>
    /// Ignored while goingBack is set, so an enemy moving away isn't stopped by the tower.
    /// </summary>
    void MonsterIsNearTower()
    {
        if (goingBack == false)
        {
            isNearTower = true;

            animator.SetBool("isNearTower", true);
            speed = new Vector2(0, 0);
        }

    }

    void MonsterIsNearSpikes()
    {

        isNearSpikes = true;

        // The spike and ice wall stops reuse the animator's isNearTower flag.
        animator.SetBool("isNearTower", true);
        speed = new Vector2(0, 0);

    }

    void MonsterIsNearIceWall()
    {

        isNearIceWall = true;
        animator.SetBool("isNearTower", true);
        speed = new Vector2(0, 0);

    }
    /// <summary>
    /// Clears only the spike and ice wall stops, not isNearTower, and resets speed to startSpeed,
    /// which drops any slow.
    /// </summary>
    void MonsterCanGo()
    {
        isNearSpikes = false;
        isNearIceWall = false;
        animator.SetBool("isNearTower", false);
        speed = startSpeed;
    }

    /// <summary>
    /// Example: attackDMG 10 and attackSPD 1.5 take 10 tower HP every 1.5 seconds of frame time.
    /// Update keeps running after death, and the imDead check means only the sound plays then.
    /// </summary>
    void MonsterAttack()
    {

        time += Time.deltaTime;
        if (time >= attackSPD)
        {
            if (audioAttack != null)
            {
                audioAttack.PlayOneShot(audioAttackSound);
            }
            if (imDead == false)
            {

                TowerScript.TowerHP -= attackDMG;
            }

                time = 0;
        }
    }

    /// <summary>
    /// At each interval the enemy both takes SpikesSkill.spikesDMG and deals attackDMG to SpikesHP.
    /// It walks on once SpikesSkill.spikesAreDestroyed is set.
    /// </summary>
    void MonsterAttackSpikes()
    {

        time += Time.deltaTime;
        if (time >= attackSPD)
        {
            if (audioAttack != null)
            {
                audioAttack.PlayOneShot(audioAttackSound);
            }
            HP -= SpikesSkill.spikesDMG;

            SpikesSkill.SpikesHP -= attackDMG;
            if (SpikesSkill.spikesAreDestroyed == true)
            {
                MonsterCanGo();
            }
            // The animator flags switch to moving after each strike, even while isNearSpikes still
            // holds the enemy in place.
            animator.SetBool("isMoving", true);
            animator.SetBool("isNearTower", false);
            CheckImAlive();
            time = 0;
        }
    }

    /// <summary>
    /// Works like the spike attack, except the enemy takes no damage back.
    /// </summary>
    void MonsterAttackIceWall()
    {

        time += Time.deltaTime;
        if (time >= attackSPD)
        {
            if (audioAttack != null)
            {
                audioAttack.PlayOneShot(audioAttackSound);
            }
            PlayerAbilities.IceWallHP -= attackDMG;
            if (PlayerAbilities.iceWallAreDestroyed == true)
            {
                MonsterCanGo();
            }
            animator.SetBool("isMoving", true);
            animator.SetBool("isNearTower", false);

            time = 0;
        }
    }

}
