/*
 * Runs the final duel scene. Start resets state and runs an opening dialogue; when that ends,
 * textEnd unlocks the per-frame loop in Update. Update reads static flags raised elsewhere and
 * turns each into a movement change or a coroutine, clearing the one-shot flags so they fire once.
 * The button handlers lock the buttons and start attack or block coroutines that change Raanan's
 * static HP and set an active flag. CheckSkillIsActive folds those flags into skillIsActive, which
 * holds click-to-walk movement and keeps the buttons locked. EndText plays the scripted finish,
 * then records difficulty, perfect status, level progress and gold, and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;

public class EndFightSystem : MonoBehaviour {

    /// <summary>
    /// Static flags written by other scripts and read each frame in Update. movementStart and
    /// movementStop are reset to false right after they are handled.
    /// </summary>
    public static bool movementStop;
    public static bool movementStart;
    public static bool blockAttackIsActive;
    /// <summary>
    /// textEnd gates the skill handlers and Update's movement block. Each dialogue coroutine sets
    /// it to false while its text is shown.
    /// </summary>
    public static bool textEnd;
    public static bool textBelow40Percent;
    public static bool endText;
    public static bool conradIsDeath;
    public static bool roaIsActive;
    /// <summary>
    /// Seconds BloodEffect waits before the hit sound and particles, so they can line up with the
    /// attack animation.
    /// </summary>
    public float bloodRaananSystemDelay;
    public GameObject raanan, conrad, rOAButton;

    public GameObject weakAttackSkillButton, strongAttackSkillButton, blockButton;

    /// <summary>
    /// speed is zeroed by MovementStop and PauseMove. startSpeed keeps the value set in Start, so
    /// MovementStart can restore it.
    /// </summary>
    public Vector2 speed;
    /// <summary>
    /// Only direction.x is changed, by Move and EndText. movement is speed times direction,
    /// component by component.
    /// </summary>
    public Vector2 direction;
    public GameObject theEnd;
    public GameObject conradDeadScreen;
    public GameObject raananBloodSpawn;
    public GameObject raananObjectCollider;
    public AudioClip audioRaananOnHit, audioConradAttack1, audioConradAttack2, audioConradBlock, audioRaananDeath;

    private GameObject raananTextCloud;
    private GameObject conradTextCloud;

    /// <summary>
    /// Index 0 plays Conrad's attack and block clips, index 1 is muted or unmuted by the movement
    /// methods and plays Raanan's death, and index 2 plays the on-hit clip. So at least three
    /// AudioSource components are needed on this object.
    /// </summary>
    private AudioSource[] audioSource;


    private bool weakAttackIsActive;
    private bool strongAttackIsActive;

    private Animator conradAnimator;
    private Animator raananAnimator;

    /// <summary>
    /// The vector translated each frame. Changing speed or direction does not update it, so every
    /// start, stop and pause method recomputes it.
    /// </summary>
    private Vector3 movement;
    private Vector2 startSpeed;
    private bool endSceneEnd;
    private bool screenEnd;
    /// <summary>
    /// Set while RoAOn runs, so Update does not start the coroutine again on every frame while
    /// roaIsActive is true.
    /// </summary>
    private bool playOnce;
    private float distanceFromTheMainCamera = 0.5f;
    public static bool raananCanWalkAgian;
    public static bool publicSkillIsActive;
    private bool buttonsAreInteractable;
    /// <summary>
    /// Flipped by every MouseOverSkill call. While it is true, Move ignores clicks, so the calls
    /// must come in pairs for it to return to false.
    /// </summary>
    private bool clickOnSkill;
    private bool skillIsActive;
    [Range(0f,1f)]
    private float xPercentageOfScreen;
    [Range(0f, 1f)]
    private float yPercentageOfScreen;
    /// <summary>
    /// True when the last accepted click was left of Conrad. It picks which comparison Move uses to
    /// decide he has reached the click.
    /// </summary>
    private bool goingBack;
    /// <summary>
    /// World coordinates of the last click, kept so Move can keep walking toward them on later
    /// frames.
    /// </summary>
    private float mouseXClickPosition;
    private float mouseYClickPosition;
    /// <summary>
    /// Set by MovementStart and cleared by MovementStop. Update's boundary checks only stop Conrad
    /// while it is true.
    /// </summary>
    private bool movementActive;

    /// <summary>
    /// The buttons are turned off even when a skill is already running. Update's ButtonsOn turns
    /// them back on once skillIsActive is false again.
    /// </summary>
    public void Attack1Weak()
    {
        if (textEnd && buttonsAreInteractable)
        {
            ButtonsOff();
            if (!skillIsActive)
            {
                StartCoroutine(Attack1WeakEnumerator());
            }
        }
    }

    public void Attack2Hard()
    {
        if (textEnd && buttonsAreInteractable)
        {
            ButtonsOff();
            if (!skillIsActive)
            {
                StartCoroutine(Attack2HardEnumerator());
            }
        }
    }

    public void Block()
    {
        if (textEnd && buttonsAreInteractable)
        {
            ButtonsOff();
            if (!skillIsActive)
            {
                StartCoroutine(BlockEnumerator());
            }
        }
    }

    public void MouseOverSkill()
    {
        clickOnSkill = !clickOnSkill;
    }
    // Use this for initialization
    void Start () {
        // Static fields keep their values across scene loads, so the flags from an earlier fight
        // are reset here before anything reads them.
        PlayerData.pauseIsOn = false;
        roaIsActive = false;
        raananTextCloud = GameObject.Find("RaananTextCloud");
        conradTextCloud = GameObject.Find("ConradTextCloud");

        conradIsDeath = false;


        buttonsAreInteractable = true;

        conradTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        textEnd = false;
        // Captured before any stop or pause zeroes speed. MovementStart restores it from here.
        startSpeed = speed;
        movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
        conradAnimator = GameObject.Find("Conrad").GetComponent<Animator>();
        raananAnimator = GameObject.Find("Raanan").GetComponent<Animator>();
        ClearAnimations();
        conradAnimator.SetBool("isDead", false );
        conradAnimator.SetBool("isRoA", false);
        // The coroutine runs up to its first wait right away, so the RainOfArrows button is
        // disabled before Start returns.
        StartCoroutine(startText());
        AnimationIdle();
        conradAnimator.SetBool("isIdle", true);

        // audioSource stays null until this line. Any method that indexes it, such as
        // MovementStop, can only be called after Start has finished.
        audioSource = GetComponents<AudioSource>();

    }

    /// <summary>
    /// Holds Conrad in the isRoA animation with buttons and movement stopped for 3 seconds. It then
    /// restores idle, clears roaIsActive and turns the buttons back on.
    /// </summary>
    private IEnumerator RoAOn()
    {
        playOnce = true;
        ButtonsOff();
        MovementStop();
        ClearAnimations();
        conradAnimator.SetBool("isRoA", true);
        yield return new WaitForSeconds(3f);
        conradAnimator.SetBool("isIdle", true);
        conradAnimator.SetBool("isRoA", false);
        playOnce = false;
        roaIsActive = false;
        ButtonsOn();
    }

    // Update is called once per frame
    void Update ()
    {
        if (roaIsActive && !playOnce)
        {
            StartCoroutine("RoAOn");
        }

        // PauseMove runs on every frame the pause flag stays set, which keeps speed at zero.
        if (PlayerData.pauseIsOn)
        {
            PauseMove();
        }

        if (textEnd)
        {
            // endText is still true on the frame it is raised, so Move is skipped on that frame
            // before the flag is consumed below.
            if(!endText)
            {
                CheckSkillIsActive();
                Move();
            }
            // This is the left edge. Reaching ConradCollider's x while walking stops Conrad and
            // sets screenEnd, which makes Move reject left clicks. Move runs earlier in Update, so
            // it reads the value left from the previous frame.
            if(conrad.transform.position.x <= GameObject.Find("ConradCollider").transform.position.x && movementActive)
            {
                MovementStop();
                screenEnd = true;
            }
            else
            {
                screenEnd = false;
            }
            // This is the right edge, checked against raananObjectCollider.
            if(conrad.transform.position.x >= raananObjectCollider.transform.position.x && movementActive)
            {
                MovementStop();
            }
            if(movementStart)
            {
                MovementStart();
                movementStart = false;
            }
            if (movementStop)
            {
                MovementStop();
                movementStop = false;
            }
        }

        // The flag is cleared in the same frame, so the coroutine starts only once per raise.
        if (textBelow40Percent)
        {
            StartCoroutine(TextBelow40Percent());
            textBelow40Percent = false;
        }

        if(endText)
        {
            StartCoroutine(EndText());
            endText = false;
        }
        // This runs outside the textEnd block because EndText sets textEnd to false before it sets
        // endSceneEnd. Conrad then walks off each frame by movement.
        if (endSceneEnd)
        {
            conrad.transform.Translate(movement);
        }

        if(conradIsDeath)
        {
            StartCoroutine(ConradDeath());
        }

        // This per-frame re-enable is what releases the lock set by the skill handlers once no
        // skill is active.
        if (!skillIsActive)
        {
            ButtonsOn();
        }

        // When Conrad is standing still with no skill running, his skill animator flags are reset
        // to idle.
        if(!skillIsActive && !movementActive && !conradIsDeath)
        {
            ClearSkillAnimation();
        }
    }

    /// <summary>
    /// Shows four alternating lines for 4+4+4+3 = 15 seconds with the RainOfArrows button disabled.
    /// It then starts Raanan moving and sets textEnd, which enables input.
    /// </summary>
    IEnumerator startText()
    {
        GameObject.Find("RainOfArrows").GetComponent<Button>().interactable = false;
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text14", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(4f);
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text7", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(4f);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text15", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(4f);
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text8", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(3f);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        AnimationIdleOff();
        textEnd = true;
        GameObject.Find("RainOfArrows").GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Raanan's HP is saved at the start and written back after the 3-second line, which undoes any
    /// damage taken during it. For example, 38 at the start and 30 after a hit gives 38 again. The
    /// ability from PlayerAbilities is disabled during the line, and raananCanWalkAgian is set at
    /// the end.
    /// </summary>
    IEnumerator TextBelow40Percent()
    {
        PlayerAbilities.roaEndFightDisable = true;
        float raananHP = RaananScript.staticHP;
        textEnd = false;
        AnimationIdle();
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text10", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(3f);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        conradAnimator.SetBool("isMoving", false);
        conradAnimator.SetBool("isIdle", true);
        RaananScript.staticHP = raananHP;
        textEnd = true;
        PlayerAbilities.roaEndFightDisable = false;
        raananCanWalkAgian = true;
    }

    private void AnimationIdle()
    {
        ClearAnimations();
        raananAnimator.SetBool("isIdle", true);
        conradAnimator.SetBool("isIdle", true);
    }

    /// <summary>
    /// Starts Raanan moving while Conrad stays idle.
    /// </summary>
    private void AnimationIdleOff()
    {
        raananAnimator.SetBool("isMoving", true);
        conradAnimator.SetBool("isMoving", false);
        raananAnimator.SetBool("isIdle", false);
        conradAnimator.SetBool("isIdle", true);
    }

    /// <summary>
    /// The scripted finish. Four 1.1-second strike beats each start BloodEffect. Raanan dies and
    /// dialogue plays, then Conrad walks off, Raanan rises and speaks, and the end screen appears.
    /// The waits add up to 4.4+5+3+3+6+5+7+2 = 35.4 seconds before progress is saved.
    /// </summary>
    IEnumerator EndText()
    {
        GameObject.Find("RainOfArrows").GetComponent<Button>().interactable = false;
        PlayerAbilities.roaEndFightDisable = true;
        textEnd = false;
        ClearAnimations();
        conradAnimator.SetBool("isIdle", true);
        ButtonsOff();
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text9", typeof(Sprite)) as Sprite;
        raananAnimator.SetBool("isMoving", false);
        raananAnimator.SetBool("isAttacking", false);
        raananAnimator.SetBool("isBlocking", false);
        raananAnimator.SetBool("isIdle", false);
        raananAnimator.SetBool("isHeavyAttacking", true);
        conradAnimator.SetBool("isAttacking", true);
        audioSource[0].PlayOneShot(audioConradAttack1);
        conradAnimator.SetBool("isIdle", false);
        StartCoroutine("BloodEffect");
        yield return new WaitForSeconds(1.1f);
        audioSource[0].PlayOneShot(audioConradAttack2);
        conradAnimator.SetBool("isAttacking", false);
        conradAnimator.SetBool("isHeavyAttacking", true);
        audioSource[0].PlayOneShot(audioConradAttack1);
        conradAnimator.SetBool("isIdle", false);
        StartCoroutine("BloodEffect");
        yield return new WaitForSeconds(1.1f);
        conradAnimator.SetBool("isHeavyAttacking", false);
        conradAnimator.SetBool("isAttacking", true);
        audioSource[0].PlayOneShot(audioConradAttack1);
        conradAnimator.SetBool("isIdle", false);
        StartCoroutine("BloodEffect");
        yield return new WaitForSeconds(1.1f);
        audioSource[0].PlayOneShot(audioConradAttack2);
        raananAnimator.SetBool("isHeavyAttacking", false);
        raananAnimator.SetBool("isAttacking", true);
        conradAnimator.SetBool("isAttacking", true);
        StartCoroutine("BloodEffect");
        audioSource[0].PlayOneShot(audioConradAttack1);
        conradAnimator.SetBool("isIdle", false);
        yield return new WaitForSeconds(1.1f);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        raananAnimator.SetBool("isHeavyAttacking", false);
        conradAnimator.SetBool("isAttacking", false);
        conradAnimator.SetBool("isIdle", true);
        raanan.GetComponent<BoxCollider2D>().enabled = false;
        audioSource[1].PlayOneShot(audioRaananDeath);
        raananAnimator.SetBool("isDead", true);
        raananAnimator.SetBool("isMoving", false);
        raananAnimator.SetBool("isAttacking", false);
        raananAnimator.SetBool("isBlocking", false);
        raananAnimator.SetBool("isIdle", false);
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text16", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(5f);
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text17", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(3f);
        conradTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        yield return new WaitForSeconds(3f);
        // textEnd has been false since the start of this coroutine, so Update's boundary block,
        // which looks this object up by name, no longer runs after it is disabled.
        GameObject.Find("ConradCollider").SetActive(false);
        raanan.GetComponent<BoxCollider2D>().enabled = false;
        conradAnimator.SetBool("isMoving", true);
        conradAnimator.SetBool("isIdle", false);
        // MovementStart recomputes movement with the new direction. endSceneEnd then makes Update
        // translate Conrad every frame.
        direction.x = -1;
        MovementStart();
        endSceneEnd = true;
        yield return new WaitForSeconds(6f);
        raananAnimator.SetBool("isRaised", true);
        raananAnimator.SetBool("isDead", false);
        yield return new WaitForSeconds(5f);
        raananAnimator.SetBool("isRaised", false);
        raananAnimator.SetBool("isIdle", true);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = Resources.Load("Texts/Text11", typeof(Sprite)) as Sprite;
        yield return new WaitForSeconds(7f);
        raananTextCloud.GetComponent<SpriteRenderer>().sprite = null;
        if (PlayerData.ActualSelectedLevel == 25)
        {
            Achievements.SetAchievementByName(AchievementName.ItsNotOverYet);
        }

        SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID");

        yield return new WaitForSeconds(2f);
        theEnd.SetActive(true);
        conrad.SetActive(false);
        raanan.SetActive(false);

        // The stored difficulty for the level is only ever raised.
        if (PlayerData.LevelToDifficulty[PlayerData.ActualSelectedLevel] < PlayerData.levelDifficulty)
        {
            PlayerData.LevelToDifficulty[PlayerData.ActualSelectedLevel] = PlayerData.levelDifficulty;
        }

        // An ending HP of 50 or more marks the level perfect. A lower HP leaves an earlier true in
        // place.
        if (ConradScript.staticHP >= 50f)
        {
            PlayerData.PerfectToLevel[PlayerData.ActualSelectedLevel] = true;
        }
        else if(PlayerData.PerfectToLevel[PlayerData.ActualSelectedLevel] == false)
        {
            PlayerData.PerfectToLevel[PlayerData.ActualSelectedLevel] = false;
        }


        // Below level 26, the next normal level unlocks only when this level is at or past the
        // current progress. For example, progress 25 on level 25 becomes 26, while replaying level
        // 10 leaves it unchanged. Levels 26 to 28 and level 29 and up keep separate high marks and
        // save as soon as they change.
        if (PlayerData.playerGameLevel <= PlayerData.ActualSelectedLevel && PlayerData.ActualSelectedLevel < 26)
        {
            PlayerData.playerGameLevel = PlayerData.ActualSelectedLevel;
            PlayerData.playerGameLevel++;

            
        }
        else if(PlayerData.ActualSelectedLevel >= 26 && PlayerData.ActualSelectedLevel < 29)
        {
            if (PlayerData.specialGameLevel1 < PlayerData.ActualSelectedLevel)
            {
                PlayerData.specialGameLevel1 = PlayerData.ActualSelectedLevel;
                SaveAndLoad.SaveSpecialGameLevel1();
            }
        }
        else if (PlayerData.ActualSelectedLevel >= 29)
        {
            if (PlayerData.specialGameLevel2 < PlayerData.ActualSelectedLevel)
            {
                PlayerData.specialGameLevel2 = PlayerData.ActualSelectedLevel;
                SaveAndLoad.SaveSpecialGameLevel2();
            }
        }

        // The 500 gold is added on every win, replays included.
        PlayerData.myActualGold += 500;
        SaveAndLoad.SaveUpdateLevelToDifficulty(PlayerData.ActualSelectedLevel);
        SaveAndLoad.SaveUpdatePerfectToLevel(PlayerData.ActualSelectedLevel);
        SaveAndLoad.CheckLastVersion();
    }

    /// <summary>
    /// Any skill flag makes skillIsActive true, which holds Move's translation. publicSkillIsActive
    /// is set only for non-RoA skills, and this method does not clear it.
    /// </summary>
    void CheckSkillIsActive()
    {
        if(weakAttackIsActive ||  strongAttackIsActive || blockAttackIsActive || roaIsActive)
        {

            if (roaIsActive)
            {
                skillIsActive = true;
            }
            else
            {
                skillIsActive = true;
                publicSkillIsActive = true;
            }
        }
        else
        {
            
            skillIsActive = false;
        }
        
    }


    /// <summary>
    /// Damage applies only if ConradScript.conradCanFight is true, but the sound and animation play
    /// either way. A tired Raanan takes 1.5 times the weak damage and ignores his block modifier.
    /// Otherwise damage is multiplied by raananBlockModyficator: weak 10 gives 15 when tired, and 5
    /// with a modifier of 0.5. The updateHP flag is raised and the skill stays active for 1 second.
    /// </summary>
    IEnumerator Attack1WeakEnumerator()
    {
        weakAttackIsActive = true;
        MovementStop();
        ClearAnimations();
        audioSource[0].PlayOneShot(audioConradAttack1);
        conradAnimator.SetBool("isAttacking", true);
        if (ConradScript.conradCanFight == true)
        {
            if (RaananScript.isTired == true)
            {
                RaananScript.staticHP -= (ConradScript.staticConradWeakDMG + ConradScript.staticConradWeakDMG * 0.5f);
            }
            else
            {
                RaananScript.staticHP -= ConradScript.staticConradWeakDMG * RaananScript.raananBlockModyficator;
            }
            StartCoroutine("BloodEffect");
        }
        RaananScript.updateHP = true;
        yield return new WaitForSeconds(1);
        ButtonsOn();
        weakAttackIsActive = false;
    }

    private void ClearSkillAnimation()
    {
        conradAnimator.SetBool("isIdle", true);
        conradAnimator.SetBool("isAttacking", false);
        conradAnimator.SetBool("isHeavyAttacking", false);
        conradAnimator.SetBool("isBlocking", false);
    }

    IEnumerator ConradDeath()
    {
        MovementStop();
        ClearAnimations();
        conradAnimator.SetBool("isDead", true);
        yield return new WaitForSeconds(3f);
        conradDeadScreen.SetActive(true);
        conrad.SetActive(false);
        raanan.SetActive(false);
    }


    void ButtonsOff()
    {
        buttonsAreInteractable = false;
        weakAttackSkillButton.GetComponent<Button>().interactable = false;
        strongAttackSkillButton.GetComponent<Button>().interactable = false;
        blockButton.GetComponent<Button>().interactable = false;
    }

    void ButtonsOn()
    {
        weakAttackSkillButton.GetComponent<Button>().interactable = true;
        strongAttackSkillButton.GetComponent<Button>().interactable = true;
        blockButton.GetComponent<Button>().interactable = true;
        buttonsAreInteractable = true;
    }


    /// <summary>
    /// Uses the same damage rule as the weak attack but with strong damage, and the skill stays
    /// active for 0.9 seconds.
    /// </summary>
    IEnumerator Attack2HardEnumerator()
    {
        strongAttackIsActive = true;
        MovementStop();
        ClearAnimations();
        audioSource[0].PlayOneShot(audioConradAttack2);
        conradAnimator.SetBool("isHeavyAttacking", true);
        if (ConradScript.conradCanFight == true)
        {
            if (RaananScript.isTired == true)
            {
                RaananScript.staticHP -= (ConradScript.staticConradStrongDMG + ConradScript.staticConradStrongDMG * 0.5f);
            }
            else
            {
                RaananScript.staticHP -= ConradScript.staticConradStrongDMG * RaananScript.raananBlockModyficator;
            }
            StartCoroutine("BloodEffect");
        }
        RaananScript.updateHP = true;
        yield return new WaitForSeconds(0.9f);
        ButtonsOn();
        strongAttackIsActive = false;
    }

    /// <summary>
    /// Sets Conrad's block modifier to 0.5 for 2 seconds, then restores it to 1.
    /// </summary>
    IEnumerator BlockEnumerator()
    {
        blockAttackIsActive = true;
        ConradScript.conradBlockModyficator = 0.5f;
        MovementStop();
        ClearAnimations();
        audioSource[0].PlayOneShot(audioConradBlock);
        conradAnimator.SetBool("isBlocking", true);
        yield return new WaitForSeconds(2);
        ConradScript.conradBlockModyficator = 1f;
        ButtonsOn();
        blockAttackIsActive = false;
    }

    /// <summary>
    /// Started by name once per hit. Each call waits bloodRaananSystemDelay, then plays the hit
    /// sound and spawns the particle prefab at raananBloodSpawn.
    /// </summary>
    IEnumerator BloodEffect()
    {
        yield return new WaitForSeconds(bloodRaananSystemDelay);
        audioSource[2].PlayOneShot(audioRaananOnHit);
        Instantiate(Resources.Load("Particle/BloodSystemRaanan"), raananBloodSpawn.transform.position, raananBloodSpawn.transform.rotation);
    }

    /// <summary>
    /// Mutes audioSource[1] and zeroes speed but keeps direction, so the next MovementStart resumes
    /// the same heading. It also clears movementActive, which ends Move's per-frame walking.
    /// </summary>
    void MovementStop()
    {
        ClearAnimations();
        audioSource[1].volume = 0;
        conradAnimator.SetBool("isIdle", true);
        speed = new Vector2(0, 0);
        movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
        movementActive = false;
    }

    /// <summary>
    /// Same as MovementStop except movementActive is left unchanged.
    /// </summary>
    void PauseMove()
    {
        audioSource[1].volume = 0;
        speed = new Vector2(0, 0);
        ClearAnimations();
        conradAnimator.SetBool("isIdle", true);
        movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
    }

    void MovementStart()
    {
        audioSource[1].volume = 1;
        speed = startSpeed;
        movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
        movementActive = true;
    }

    void UnpauseMove()
    {
        audioSource[1].volume = 1;
        speed = startSpeed;
        movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
    }

    /// <summary>
    /// Turns fractions of the screen back into pixels and projects them to world space at
    /// distanceFromTheMainCamera in front of the main camera. For example, Move passes the mouse
    /// position divided by the screen size, so a click at (960,540) on a 1920×1080 screen gives 0.5
    /// and 0.5, which become (960,540) again.
    /// </summary>
    Vector3 PositionOfInstantiateGameObject(float xScreenPercent, float yScreenPercent )
    {
        xPercentageOfScreen = xScreenPercent;
        yPercentageOfScreen = yScreenPercent;

        Vector3 screenPosition;
        var screenXPosition = xPercentageOfScreen * Screen.width;
        var screenYPosition = yPercentageOfScreen * Screen.height;

        screenPosition = new Vector3(screenXPosition, screenYPosition, distanceFromTheMainCamera);

        return Camera.main.ScreenToWorldPoint(screenPosition);
    }


    /// <summary>
    /// A click right of Conrad is accepted only when conradCanFight is false. A click left of him
    /// is accepted only when he is not at the left edge. Either one sets the heading and starts
    /// movement. Later frames keep translating until Conrad passes the stored click x.
    /// </summary>
    void Move()
    {
        if (Input.GetButtonDown("Fire1") && !clickOnSkill)
        {

            Vector3 mouseClickPosition = PositionOfInstantiateGameObject(Input.mousePosition.x/ Screen.width, Input.mousePosition.y/ Screen.height);
            ClearAnimations();
            mouseXClickPosition = mouseClickPosition.x;
            mouseYClickPosition = mouseClickPosition.y;



            if (mouseClickPosition.x > conrad.transform.position.x && !ConradScript.conradCanFight)
            {
                if (ConradScript.conradCanFight == false) {
                    // The sign is flipped only when it is wrong, so a direction already pointing
                    // right is kept as it is.
                    if (direction.x <= -1)
                        {
                            direction.x = direction.x * -1;
                        }
                        conradAnimator.SetBool("isGoingBack", true);
                        goingBack = false;
                        MovementStart();
                }

            }
            else if(mouseClickPosition.x < conrad.transform.position.x && !screenEnd)
            {

                if (direction.x >= 1)
                {
                    direction.x = direction.x * -1;
                }
                conradAnimator.SetBool("isMoving", true);
                goingBack = true;
                MovementStart();
            }

        }

        // A running skill pauses translation without calling MovementStop. Walking goes on only
        // while the stored click y is below 500 and Conrad has not yet passed the click x on the
        // side set by goingBack. Otherwise he stops.
        if (!skillIsActive && movementActive)
        {
            if (goingBack && conrad.transform.position.x > mouseXClickPosition  && mouseYClickPosition  < 500)
            {
                conrad.transform.Translate(movement);
            }
            else if(!goingBack && conrad.transform.position.x < mouseXClickPosition  && mouseYClickPosition  < 500)
            {
                conrad.transform.Translate(movement);
            }
            else
            {
                MovementStop();
            }
        }
        
    }

    /// <summary>
    /// Resets only Conrad's action flags, leaving isDead and Raanan's animator untouched, so
    /// callers set the state they want afterward.
    /// </summary>
    void ClearAnimations()
    {
        conradAnimator.SetBool("isAttacking", false);
        conradAnimator.SetBool("isBlocking", false);
        conradAnimator.SetBool("isMoving", false);
        conradAnimator.SetBool("isGoingBack", false);
        conradAnimator.SetBool("isIdle", false);
        conradAnimator.SetBool("isHeavyAttacking", false);
        conradAnimator.SetBool("isRoA", false);
    }
}
