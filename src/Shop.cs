/*
 * Runs the shop screen: UI callbacks select a skill, tower or unit and its base price, the price
 * is compounded by the item's saved level, and Buy or Upgrade spends PlayerData gold, raises the
 * level and saves it through SaveAndLoad. Selection state in elementType, the three selected ids
 * and cost/baseCost is read by the later calls. Skill ids up to 20 use a first panel; other
 * skills, towers and units share a second. A checkButtons flag defers ShowBuyAndSetButtons to
 * Update, and UnlockButtons recolors shop tiles after each level change. Start must run before any
 * selection call.
 */
using UnityEngine;
using UnityEngine.UI;

//Scrollbar on top http://forum.unity3d.com/threads/how-to-set-scrollbar-to-top-using-nested-layout-groups.516422/

public class Shop : MonoBehaviour {



    public static Shop current;

    /// <summary>
    /// Sprites assigned in the Inspector; within this class only SetSkillIcon, SetTowerIcon and
    /// SetUnitIcon read them, copying one into a panel image.
    /// </summary>
    public Sprite FireArrowIcon, IceArrowIcon, PoisonArrowIcon, NormalArrowIcon, DoubleDamageArrowIcon, DoubleArrowsIcon, TripleArrowsIcon, LighterArrowsIcon, ResistantArmourIcon,
        FireSpearIcon, IceSpearIcon, PoisonSpearIcon, NormalSpearIcon, ExplodingSpearIcon, DoubleSpearsIcon, LighterSpearsIcon, ResistantSpearArmourIcon,
        Spikes, GoldScavenger, RepairCrew,
        LightWoodenTower, HeavyWoodenTower, SolidWoodenTower, LightStoneTower, HeavyStoneTower, BlackTower, CrystalTower,
        Archer, ArmourdeArcher, FrostArcher, GoldenArcher, Spearman, BlackSpearman, FriendlyMonster, RainOfArrows, FlameFloor, IceWall;



    /// <summary>
    /// Colors for unlocked and locked shop tiles, applied by UnlockButtons; Start replaces any
    /// Inspector values with white and dark grey (70,70,70) before its first UnlockButtons call.
    /// </summary>
    public Color32 notActiveButton, activeButton;
    /// <summary>
    /// Buy1Button and Upgrade1Button belong to the first panel (skill ids up to 20), Buy2Button and
    /// Upgrade2Button to the second panel; SetButton equips an owned tower or unit and is hidden
    /// for skills.
    /// </summary>
    public GameObject SetButton, Buy1Button, Buy2Button, Upgrade1Button, Upgrade2Button;

    /// <summary>
    /// Raised only by CheckMicro from loaded PlayerData flags; each lets its unit or tower pass
    /// CanIBuyThisUnit or CanIBuyThisTower without the usual progress, and makes Update attach a
    /// listener that prices that item at 1 gold.
    /// </summary>
    public bool GoldenBought;
    public bool BlackBought;
    public bool CrystalBought;

    public int oldCost;

    /// <summary>
    /// Fraction added to the running cost once per owned level, truncated to int each step; a skill
    /// with base 100 at level 2 costs 100, then 140, then 196.
    /// </summary>
    private float percentSkillCostModyficator = 0.4f;
    private float percentTowerCostModyficator = 0.45f;
    private float percentUnitCostModyficator = 0.6f;
    private bool crystalWasSelected, checkButtons;
    private bool crystalListenerAdded, goldenListenerAdded, blackListenerAdded;
    private Scrollbar bar, bar2;
    /// <summary>
    /// Ids of the last item picked in each category. Only the one matching elementType describes
    /// the current selection; the others keep their old values, and HideUpgrade reads
    /// actualSelectedSkill whatever elementType is.
    /// </summary>
    private int actualSelectedSkill, actualSelectedTower, actualSelectedUnit;
    private ElementType elementType;
    /// <summary>
    /// baseCost holds the price handed to SetCost; cost is rebuilt from it on each UpdateCost call.
    /// </summary>
    private int cost, baseCost;
    private Text actualGold, actualGold2;
    private Image icon, icon2;
    private Text description, description2, lvlText, lvlText2;
    /// <summary>
    /// Count of skill upgrades made through Upgrade, loaded in Start and saved by SetSkillLevel; a
    /// first purchase through Buy does not raise it. CanIBuyThisSkill opens Spikes, GoldScavenger
    /// and RepairCrew at 5, 7 and 10.
    /// </summary>
    private int allSkillLevels;

    private int towersListLength,
                unitListLength;


    private Image shopButton;

    /// <summary>
    /// Whether each Buy button is currently shown; UpdateCost checks these before calling
    /// GameObject.Find, because Find returns only active objects and would give null for a hidden
    /// button.
    /// </summary>
    private bool buy1IsActive, buy2IsActive;

    /// <summary>
    /// Answers the ownership questions (owned skill, owned tower or unit or a better one) that gate
    /// Buy, Upgrade and HideUpgrade.
    /// </summary>
    private PlayerSkills playerSkills = new PlayerSkills();



    /// <summary>
    /// Called when a skill tile is picked. The level label of the id's panel is written, with MAX
    /// from level 5; an owned single-level skill gets its MAX label from ShowBuyAndSetButtons on
    /// the next frame. The cost is not recomputed here; SetCost does that.
    /// </summary>
    public void ActualSelectedSkill(int skillTypeId)
    {

        actualSelectedSkill = skillTypeId;
        SetSkillIcon(skillTypeId);
        elementType = ElementType.Skill;

        // Ids up to 20 belong to the first panel, higher ids to the second; the same split is used
        // by every label, cost text and button choice for skills.
        if (actualSelectedSkill <= 20)
        {
            lvlText.text = "Level: " + PlayerData.skillsLevel[actualSelectedSkill];
            if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
            { lvlText.text = "Level: MAX"; }
        }
        else {
            lvlText2.text = "Level: " + PlayerData.skillsLevel[actualSelectedSkill];
            if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
            { lvlText2.text = "Level: MAX"; }
        }

        // Defers the button refresh to Update, which calls ShowBuyAndSetButtons once and clears
        // the flag.
        checkButtons = true;

    }

    /// <summary>
    /// Towers always use the second panel; the raw level is shown here, and the MAX text at level 5
    /// comes from ShowBuyAndSetButtons.
    /// </summary>
    public void ActualSelectedTower(int towerTypeId)
    {
        actualSelectedTower = towerTypeId;
        SetTowerIcon(towerTypeId);
        elementType = ElementType.Tower;

        lvlText2.text = "Level: " + PlayerData.towersLevel[actualSelectedTower];

        checkButtons = true;
    }

    /// <summary>
    /// Units also use the second panel; their cap is level 2, and the MAX label likewise comes from
    /// ShowBuyAndSetButtons.
    /// </summary>
    public void ActualSelectedUnit(int unitTypeId)
    {
        actualSelectedUnit = unitTypeId;
        SetUnitIcon(unitTypeId);
        elementType = ElementType.Unit;

        lvlText2.text = "Level: " + PlayerData.unitsLevel[actualSelectedUnit];

        checkButtons = true;

    }

    /// <summary>
    /// Stores the base price for the current selection and recomputes the shown cost at once, so a
    /// later UpdateCost restarts from this price rather than from an older one.
    /// </summary>
    public void SetCost(int shopCost)
    {
        cost = shopCost;
        baseCost = shopCost;

        UpdateCost();
    }


    /// <summary>
    /// Writes the first panel's description; SetDescription2 writes the second panel's.
    /// </summary>
    public void SetDescription(string shopDescription)
    {
        description.text = shopDescription;
    }

    public void SetDescription2(string shopDescription2)
    {
        description2.text = shopDescription2;
    }

    /// <summary>
    /// Finds the skills scrollbar by name on each call and sets its value to 1, the upper end of
    /// the Scrollbar 0 to 1 range.
    /// </summary>
    public void SetBarOnTop()
    {
        bar = GameObject.Find("ScrollbarSkills").GetComponent<Scrollbar>();
        bar.value = 1;
    }

    /// <summary>
    /// Same for the ScrollbarEquipment object, stored in bar2.
    /// </summary>
    public void SetBarOnTopEq()
    {
        bar2 = GameObject.Find("ScrollbarEquipment").GetComponent<Scrollbar>();
        bar2.value = 1;
    }

    /// <summary>
    /// Tower icons go to the second panel's image; an id with no case leaves the previous sprite
    /// showing and only logs.
    /// </summary>
    public void SetTowerIcon(int towerTypeId)
    {
        switch (towerTypeId)
        {
            case (int)TowerType.LightWoodenTower:
                icon2.sprite = LightWoodenTower;
                break;

            case (int)TowerType.HeavyWoodenTower:
                icon2.sprite = HeavyWoodenTower;
                break;

            case (int)TowerType.SolidWoodenTower:
                icon2.sprite = SolidWoodenTower;
                break;

            case (int)TowerType.LightStoneTower:
                icon2.sprite = LightStoneTower;
                break;

            case (int)TowerType.HeavyStoneTower:
                icon2.sprite = HeavyStoneTower;
                break;

            case (int)TowerType.BlackTower:
                icon2.sprite = BlackTower;
                break;

            case (int)TowerType.CrystalTower:
                icon2.sprite = CrystalTower;
                break;

            default:
                Debug.Log("I can`t find icon to that tower");
                break;
        }
    }

    /// <summary>
    /// Same mapping for units, also into icon2.
    /// </summary>
    public void SetUnitIcon(int unitTypeId)
    {
        switch (unitTypeId)
        {
            case (int)UnitType.Archer:
                icon2.sprite = Archer;
                break;

            case (int)UnitType.ArmourdeArcher:
                icon2.sprite = ArmourdeArcher;
                break;

            case (int)UnitType.FrostArcher:
                icon2.sprite = FrostArcher;
                break;

            case (int)UnitType.GoldenArcher:
                icon2.sprite = GoldenArcher;
                break;

            case (int)UnitType.Spearman:
                icon2.sprite = Spearman;
                break;

            case (int)UnitType.BlackSpearman:
                icon2.sprite = BlackSpearman;
                break;

            case (int)UnitType.FriendlyMonster:
                icon2.sprite = FriendlyMonster;
                break;

            default:
                Debug.Log("I can`t find icon to that unit");
                break;
        }
    }

    /// <summary>
    /// Skill icons go to the first panel's image, except the three cases marked below.
    /// </summary>
    public void SetSkillIcon(int skillTypeId)
    {
        switch (skillTypeId) {
            case (int)SkillType.FireArrow:
                icon.sprite = FireArrowIcon;
                break;

            case (int)SkillType.IceArrow:
                icon.sprite = IceArrowIcon;
                break;

            case (int)SkillType.PoisonArrow:
                icon.sprite = PoisonArrowIcon;
                break;

            case (int)SkillType.NormalArrow:
                icon.sprite = NormalArrowIcon;
                break;

            case (int)SkillType.DoubleDamageArrow:
                icon.sprite = DoubleDamageArrowIcon;
                break;

            case (int)SkillType.DoubleArrows:
                icon.sprite = DoubleArrowsIcon;
                break;

            case (int)SkillType.TripleArrows:
                icon.sprite = TripleArrowsIcon;
                break;

            case (int)SkillType.LighterArrows:
                icon.sprite = LighterArrowsIcon;
                break;
            
            case (int)SkillType.ResistantArmour:
                icon.sprite = ResistantArmourIcon;
                break;

            //END OF FIRST ROW

            case (int)SkillType.FireSpear:
                icon.sprite = FireSpearIcon;
                break;

            case (int)SkillType.IceSpear:
                icon.sprite = IceSpearIcon;
                break;

            case (int)SkillType.PoisonSpear:
                icon.sprite = PoisonSpearIcon;
                break;

            case (int)SkillType.NormalSpear:
                icon.sprite = NormalSpearIcon;
                break;

            case (int)SkillType.ExplodingSpear:
                icon.sprite = ExplodingSpearIcon;
                break;

            case (int)SkillType.DoubleSpears:
                icon.sprite = DoubleSpearsIcon;
                break;

            case (int)SkillType.LighterSpears:
                icon.sprite = LighterSpearsIcon;
                break;

            case (int)SkillType.ResistantSpearArmour:
                icon.sprite = ResistantSpearArmourIcon;
                break;

            //END OF SECOND ROW

            case (int)SkillType.Spikes:
                icon.sprite = Spikes;
                break;

            case (int)SkillType.GoldScavenger:
                icon.sprite = GoldScavenger;
                break;

            case (int)SkillType.RepairCrew:
                icon.sprite = RepairCrew;
                break;

            // RainOfArrows, FlameFloor and IceWall write icon2, the second panel's image, unlike
            // the skills above.
            case (int)SkillType.RainOfArrows:
                icon2.sprite = RainOfArrows;
                break;

            case (int)SkillType.FlameFloor:
                icon2.sprite = FlameFloor;
                break;

            case (int)SkillType.IceWall:
                icon2.sprite = IceWall;
                break;

            // An unknown id leaves the previous sprite showing.
            default:
                Debug.Log("I can`t find icon to that skill");
                break;
        }
    }

    /// <summary>
    /// Handles the Buy button for the current selection. Each Add*Type method checks ownership,
    /// price and unlock rule itself, so a failed check changes nothing, but the save check, cost
    /// refresh and button refresh below still run.
    /// </summary>
    public void Buy()
    {

        if(elementType == ElementType.Tower)
        {
            AddTowerType();
        }
        else if(elementType == ElementType.Unit)
        {
            AddUnitType();
        }
        else if (elementType == ElementType.Skill)
        {
            AddSkillType();
        }
        else
        {
            Debug.Log("I don`t now what is this element");
        }

        SaveAndLoad.CheckLastVersion();
        // Reprices from the new level, so the next upgrade of the item just bought is shown at
        // once; UpdateCost also refreshes the Buy, Upgrade and Set buttons first.
        UpdateCost();
        // Runs after UpdateCost so affordability is judged against the new price and the gold left
        // after the purchase.
        HideUpgrade();
    }

    /// <summary>
    /// Needs enough gold and an owned item; caps are level 5 for towers and skills and 2 for units.
    /// The level is raised before gold is taken, at the cost computed for the old level.
    /// Single-level skills have no lower cap in this method; their upgrade buttons are hidden by
    /// ShowBuyAndSetButtons, UpdateCost and HideUpgrade.
    /// </summary>
    public void Upgrade()
    {
        if(cost <= PlayerData.myActualGold)
        {
            // Example: a tower with base 100 at level 1 costs 145 here; after SetTowerLevel raises
            // it to 2, UpdateCost prices the next step at 145 + 65 = 210.
            if(elementType == ElementType.Tower && PlayerData.towersLevel[actualSelectedTower] < 5)
            {
                if(playerSkills.DoIHaveThisOrBetterTower(actualSelectedTower))
                {
                    SetTowerLevel();
                    PlayerData.myActualGold -= cost;
                    actualGold.text = "Gold: " + PlayerData.myActualGold;
                    actualGold2.text = "Gold: " + PlayerData.myActualGold;
                }
            }
            else if (elementType == ElementType.Unit && PlayerData.unitsLevel[actualSelectedUnit] < 2)
            {
                if(playerSkills.DoIHaveThisOrBetterUnit(actualSelectedUnit))
                {
                    SetUnitLevel();
                    PlayerData.myActualGold -= cost;
                    actualGold.text = "Gold: " + PlayerData.myActualGold;
                    actualGold2.text = "Gold: " + PlayerData.myActualGold;
                }
            }
            else if (elementType == ElementType.Skill && PlayerData.skillsLevel[actualSelectedSkill] < 5)
            {
                if(playerSkills.DoIHaveThisSkill(actualSelectedSkill))
                {
                    SetSkillLevel();
                    PlayerData.myActualGold -= cost;
                    actualGold.text = "Gold: " + PlayerData.myActualGold;
                    actualGold2.text = "Gold: " + PlayerData.myActualGold;
                }
            }
            else {
                Debug.Log("I don`t now what is this element to upgrade");
            }

            // Runs whenever gold sufficed, even if no branch upgraded anything; Upgrade does not
            // call HideUpgrade, only UpdateCost with its button refresh.
            SaveAndLoad.CheckLastVersion();
            UpdateCost();
        }
    }

    /// <summary>
    /// Equips the selected tower or unit; a skill selection does nothing.
    /// </summary>
    public void SetTowerOrUnit() {
        if(elementType == ElementType.Tower)
        {
            SetTower();
        }
        else if(elementType == ElementType.Unit)
        {
            SetUnit();
        }
    }

    /// <summary>
    /// Checks run in order: unaffordable hides first, then the single-level skills (the Exploding
    /// Spear at its cap of 2), then the level-5 cap. The upgrade buttons are only shown when the
    /// skill is owned and affordable.
    /// </summary>
    public void HideUpgrade() {
        if(cost > PlayerData.myActualGold)
        {
            Debug.Log("Hiding upgrade buttons");
            Upgrade1Button.SetActive(false);
            Upgrade2Button.SetActive(false);
        }
        else if(actualSelectedSkill == (int)SkillType.DoubleArrows || actualSelectedSkill == (int)SkillType.DoubleSpears || actualSelectedSkill == (int)SkillType.TripleArrows ||
            actualSelectedSkill == (int)SkillType.ExplodingSpear || actualSelectedSkill == (int)SkillType.DoubleDamageArrow || actualSelectedSkill == (int)SkillType.RainOfArrows
            || actualSelectedSkill == (int)SkillType.FlameFloor || actualSelectedSkill == (int)SkillType.IceWall)
        {
            // ExplodingSpear stops at level 2 and the other listed skills at 1; below that cap
            // this branch leaves the buttons as they are and the ownership check further down is
            // not reached.
            if(PlayerData.skillsLevel[actualSelectedSkill] >= (actualSelectedSkill == (int)SkillType.ExplodingSpear ? 2 : 1))
            {
                Upgrade1Button.SetActive(false);
                Upgrade2Button.SetActive(false);
            }
        }
        else if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
        {
            Upgrade1Button.SetActive(false);
            Upgrade2Button.SetActive(false);
        }
        else if(cost <= PlayerData.myActualGold && playerSkills.DoIHaveThisSkill(actualSelectedSkill))
        {
            // Reached only for skills below every cap; the ownership test uses actualSelectedSkill
            // even when a tower or unit is selected.
            Debug.Log("Showing upgrade buttons");
            Upgrade1Button.SetActive(true);
            Upgrade2Button.SetActive(true);
        }
    }

    /// <summary>
    /// Recomputes cost for the current selection, writes it to the panel's cost text or MAX LVL at
    /// the cap, and sets the visible Buy button's interactable state by affordability.
    /// ShowBuyAndSetButtons runs first so buy1IsActive and buy2IsActive are current before they
    /// guard the GameObject.Find calls below.
    /// </summary>
    private void UpdateCost(){        //Update cost to most recent

        ShowBuyAndSetButtons();

        // Restarting from baseCost keeps repeated calls from compounding on the previous result.
        cost = baseCost;

        if(elementType == ElementType.Skill){

            // One growth step per owned level. Example with base 50: level 0 stays 50, level 1
            // gives 70, level 2 gives 98 (70 + 28).
            for (int i = 0; i < PlayerData.skillsLevel[actualSelectedSkill]; i++)
            {
                cost += (int)(cost*percentSkillCostModyficator);
            }

            // Single-level skills; ExplodingSpear is not in this list and is handled in the else
            // branch with its cap of 2.
            if(actualSelectedSkill == (int)SkillType.DoubleArrows || actualSelectedSkill == (int)SkillType.DoubleSpears || actualSelectedSkill == (int)SkillType.TripleArrows
                || actualSelectedSkill == (int)SkillType.DoubleDamageArrow || actualSelectedSkill == (int)SkillType.RainOfArrows
            || actualSelectedSkill == (int)SkillType.FlameFloor || actualSelectedSkill == (int)SkillType.IceWall)
            {
                // Ids above 20 use the second panel's buy button and cost text, ids up to 20 the
                // first panel's.
                if (actualSelectedSkill > 20)
                {
                    if(cost > PlayerData.myActualGold)
                    {
                        if (buy2IsActive)
                        {
                            // An unaffordable item keeps its Buy button visible but not clickable;
                            // a hidden button is skipped because Find would not return it.
                            GameObject.Find("btn_buy2").GetComponent<Button>().interactable = false;
                        }
                    }
                    else
                    {
                        if (buy2IsActive)
                        {
                            GameObject.Find("btn_buy2").GetComponent<Button>().interactable = true;
                        }
                    }
                }
                else
                {
                    if(cost > PlayerData.myActualGold)
                    {
                        if (buy1IsActive)
                        {
                            GameObject.Find("btn_buy").GetComponent<Button>().interactable = false;
                        }
                    }
                    else
                    {
                        if (buy1IsActive)
                        {
                            GameObject.Find("btn_buy").GetComponent<Button>().interactable = true;
                        }
                    }

                }

                // The computed price is written first; if the skill is owned, the lines below
                // replace it with MAX LVL and hide the upgrade button.
                GameObject.Find(actualSelectedSkill > 20 ? "txt_Cost2" : "txt_Cost").GetComponent<Text>().text = "Cost: " + cost;

                // Level 1 is the cap for these skills, so owning one at all means MAX.
                if (actualSelectedSkill > 20 && PlayerData.skillsLevel[actualSelectedSkill] >= 1)
                {
                    Upgrade2Button.SetActive(false);
                    lvlText2.text = "Level: MAX";
                    GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                }
                else if (actualSelectedSkill <= 20 && PlayerData.skillsLevel[actualSelectedSkill] >= 1)
                {
                    Upgrade1Button.SetActive(false);
                    lvlText.text = "Level: MAX";
                    GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: MAX LVL";
                }
            }
            else
            {
                

                // Multi-level skills on the second panel: MAX LVL at level 5, otherwise the
                // compounded price.
                if (actualSelectedSkill > 20)
                {
                    if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
                    {
                        GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                    }
                    else
                    {
                        GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: " + cost;
                    }

                    if(cost > PlayerData.myActualGold)
                    {
                        if (buy2IsActive)
                        {
                            GameObject.Find("btn_buy2").GetComponent<Button>().interactable = false;
                        }
                    }
                    else
                    {
                        if (buy2IsActive)
                        {
                            GameObject.Find("btn_buy2").GetComponent<Button>().interactable = true;
                        }
                    }
                }
                else
                {
                    
                    // First-panel skills: ExplodingSpear caps at 2, the rest at 5; only the
                    // ExplodingSpear branch also hides Upgrade1Button and rewrites the level
                    // label.
                    if (actualSelectedSkill == (int)SkillType.ExplodingSpear && PlayerData.skillsLevel[actualSelectedSkill] >= 2)
                    {
                        Upgrade1Button.SetActive(false);
                        lvlText.text = "Level: MAX";
                        GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: MAX LVL";
                    }
                    else if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
                    {
                       GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: MAX LVL";
                    }
                    else
                    {
                        GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: " + cost;
                    }

                    if(cost > PlayerData.myActualGold)
                    {
                        if (buy1IsActive)
                        {
                            GameObject.Find("btn_buy").GetComponent<Button>().interactable = false;
                        }
                    }
                    else
                    {
                        if (buy1IsActive)
                        {
                            GameObject.Find("btn_buy").GetComponent<Button>().interactable = true;
                        }
                    }



                }

                



            }



        }
        else if (elementType == ElementType.Tower) {
            // Towers grow by 45 percent per level with truncation: base 100 gives 145 at level 1
            // and 210 at level 2.
            for (int i = 0; i < PlayerData.towersLevel[actualSelectedTower]; i++)
            {
                cost += (int)(cost * percentTowerCostModyficator);
            }

            // Level 5 is the tower cap, matching Upgrade and ShowBuyAndSetButtons.
            if (PlayerData.towersLevel[actualSelectedTower] >= 5) {
                GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
            }
            else {
                GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: " + cost;
            }

            // Towers and units only ever use btn_buy2.
            if (cost > PlayerData.myActualGold)
            {
                if (buy2IsActive)
                {
                    GameObject.Find("btn_buy2").GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                if (buy2IsActive)
                {
                    GameObject.Find("btn_buy2").GetComponent<Button>().interactable = true;
                }
            }
        }
        else if (elementType == ElementType.Unit)
        {
            // Units grow by 60 percent per level; base 100 gives 160 at level 1, and level 2 is
            // the cap shown as MAX LVL.
            for (int i = 0; i < PlayerData.unitsLevel[actualSelectedUnit]; i++)
            {
                cost += (int)(cost * percentUnitCostModyficator);
            }

            if (PlayerData.unitsLevel[actualSelectedUnit] >= 2)
            {
                GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
            }
            else {
                GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: " + cost;
            }

            if(cost > PlayerData.myActualGold)
            {
                if (buy2IsActive)
                {
                    GameObject.Find("btn_buy2").GetComponent<Button>().interactable = false;
                }
            }
            else
            {
                if (buy2IsActive)
                {
                    GameObject.Find("btn_buy2").GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// Recolors the skill, tower and unit tiles by their unlock rules. Ids run from 1 up to the
    /// enum values of RepairCrew, CrystalTower and FriendlyMonster, so id 0 is not visited, and
    /// each id's enum name must match an active scene object, since the tile is found with
    /// GameObject.Find on ToString(). Called after each level change because a new level can open
    /// other tiles.
    /// </summary>
    private void UnlockButtons() {

        for (int i = 1; i <= (int)SkillType.RepairCrew; i++)
        {
            // shopButton is only a scratch reference reused for each tile.
            shopButton = GameObject.Find(((SkillType)i).ToString()).GetComponent<Image>();
            if (CanIBuyThisSkill(i))
            {
                shopButton.color = activeButton;
            }
            else
            {
                shopButton.color = notActiveButton;
            }
        }

        for (int i = 1; i <= (int)TowerType.CrystalTower; i++)
        {
            shopButton = GameObject.Find(((TowerType)i).ToString()).GetComponent<Image>();
            if (CanIBuyThisTower(i))
            {
                shopButton.color = activeButton;
            }
            else
            {
                shopButton.color = notActiveButton;
            }
        }

        for (int i = 1; i <= (int)UnitType.FriendlyMonster; i++)
        {
            shopButton = GameObject.Find(((UnitType)i).ToString()).GetComponent<Image>();
            if (CanIBuyThisUnit(i))
            {
                shopButton.color = activeButton;
            }
            else
            {
                shopButton.color = notActiveButton;
            }
        }


    }

    /// <summary>
    /// Equips the selected tower, saves, and hides the Set button since the equipped item needs no
    /// Set.
    /// </summary>
    private void SetTower() {

        PlayerData.myActualTower = (TowerType)actualSelectedTower;
        SaveAndLoad.CheckLastVersion();
        SetButton.SetActive(false);

    }

    /// <summary>
    /// Unit counterpart of SetTower.
    /// </summary>
    private void SetUnit() {

        PlayerData.myActualUnit = (UnitType)actualSelectedUnit;
        SaveAndLoad.CheckLastVersion();
        SetButton.SetActive(false);

    }

    /// <summary>
    /// Buys the selected skill only when it is not yet owned, is affordable and passes its unlock
    /// rule.
    /// </summary>
    private void AddSkillType(){
        if(!playerSkills.DoIHaveThisSkill(actualSelectedSkill) && cost <= PlayerData.myActualGold && CanIBuyThisSkill(actualSelectedSkill))
        {
            // Ownership is the list entry; the level is raised separately below, from 0 to 1 on a
            // first purchase.
            PlayerData.myActualSkills.Add((SkillType)actualSelectedSkill);

            
            // The Shopaholic check only runs once more than 18 skills are owned.
            if(PlayerData.myActualSkills.Count > 18)
            {

                // Counts owned RainOfArrows, FlameFloor and IceWall entries so they are left out
                // of the total.
                int specialSkillsCount = 0;
                bool allSkillsBought = true;

                for (int i = 0; i < PlayerData.myActualSkills.Count; i++)
                {
                    if (PlayerData.myActualSkills[i] == SkillType.IceWall || PlayerData.myActualSkills[i] == SkillType.FlameFloor || PlayerData.myActualSkills[i] == SkillType.RainOfArrows)
                    {
                        specialSkillsCount++;
                    }

                    // allSkillsBought is overwritten on every pass, so after the loop it is true
                    // only when the owned count minus those three kinds equals 19; example: 21
                    // owned skills including 2 of them gives 19.
                    if (PlayerData.myActualSkills.Count - specialSkillsCount != 19)
                    {
                        allSkillsBought = false;
                    }
                    else
                    {
                        allSkillsBought = true;
                    }
                }

                if (allSkillsBought)
                {
                    // Records the achievement locally and through the GooglePlayManager singleton
                    // by its id string.
                    Achievements.SetAchievementByName(AchievementName.Shopaholic);

                    SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_SHOPAHOLIC_ID");          //Achievement SHOPAHOLIC
                }
            }
            //ALL SKILLS

           

            PlayerData.skillsLevel[actualSelectedSkill]++;          //add skill upgrade - now 1 next time 2 and x

            // Charges the cost shown before purchase, which for an unowned skill at level 0 is
            // baseCost itself, since the growth loop ran zero times.
            PlayerData.myActualGold -= cost;
            actualGold.text = "Gold: " + PlayerData.myActualGold;
            actualGold2.text = "Gold: " + PlayerData.myActualGold;
            if (actualSelectedSkill <= 20) { lvlText.text = "Level: " + PlayerData.skillsLevel[actualSelectedSkill]; }
            else { lvlText2.text = "Level: " + PlayerData.skillsLevel[actualSelectedSkill]; }


            SaveAndLoad.SaveUpdateSkillsLevel(actualSelectedSkill);


            // A new level can open dependent skills, e.g. DoubleArrows at level 1 opens
            // TripleArrows and DoubleDamageArrow, so tiles are recolored now.
            UnlockButtons();                                                //UnlockButtons update and change color


            // Single-level skills reach their cap on purchase, so their panel switches to MAX
            // straight away.
            if (actualSelectedSkill == (int)SkillType.DoubleArrows || actualSelectedSkill == (int)SkillType.DoubleSpears || actualSelectedSkill == (int)SkillType.TripleArrows
                || actualSelectedSkill == (int)SkillType.DoubleDamageArrow || actualSelectedSkill == (int)SkillType.RainOfArrows
            || actualSelectedSkill == (int)SkillType.FlameFloor || actualSelectedSkill == (int)SkillType.IceWall)
            {
                if (actualSelectedSkill > 20)
                {
                    lvlText2.text = "Level: MAX";
                    GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                }
                else
                {
                    lvlText.text = "Level: MAX";
                    GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: MAX LVL";
                }

            }
        }
    }

    /// <summary>
    /// Buys a tower not yet owned (nor a better one), equips it at once and starts it at level 1.
    /// </summary>
    public void AddTowerType(){
        if(!playerSkills.DoIHaveThisOrBetterTower(actualSelectedTower) && cost <= PlayerData.myActualGold && CanIBuyThisTower(actualSelectedTower))
        {
            PlayerData.myActualTower = (TowerType)actualSelectedTower;

            // Adds to the owned list and saves the list with its new count.
            PlayerData.towers.Add(actualSelectedTower);
            SaveAndLoad.SaveTowers(PlayerData.towers.Count);       //CURRENT TOWERS SAVE
            towersListLength = towersListLength + 1;
            // A first purchase moves the tower from level 0 to 1, so its first upgrade is already
            // priced with one growth step.
            PlayerData.towersLevel[actualSelectedTower] += 1;

            PlayerData.myActualGold -= cost;
            actualGold.text = "Gold: " + PlayerData.myActualGold;
            actualGold2.text = "Gold: " + PlayerData.myActualGold;
            lvlText2.text = "Level: " + PlayerData.towersLevel[actualSelectedTower];

            SaveAndLoad.SaveUpdateTowersLevel(actualSelectedTower);

            // Buying CrystalTower grants its achievement, whether it was opened through BlackTower
            // level 2 or CrystalBought.
            if(actualSelectedTower == (int)TowerType.CrystalTower)
            {
                Achievements.SetAchievementByName(AchievementName.CrystalPower);
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_CRYSTAL_POWER_ID");
            }

            UnlockButtons();

        }
    }

    /// <summary>
    /// Unit counterpart of AddTowerType: equips the unit at once and starts it at level 1.
    /// </summary>
    private void AddUnitType(){
        if(!playerSkills.DoIHaveThisOrBetterUnit(actualSelectedUnit) && cost <= PlayerData.myActualGold && CanIBuyThisUnit(actualSelectedUnit))
        {
            PlayerData.myActualUnit = (UnitType)actualSelectedUnit;

            PlayerData.units.Add(actualSelectedUnit);
            SaveAndLoad.SaveUnits(PlayerData.units.Count);              //CURRENT UNIT SAVE

            unitListLength = unitListLength + 1;

            PlayerData.unitsLevel[actualSelectedUnit] += 1;

            PlayerData.myActualGold -= cost;
            actualGold.text = "Gold: " + PlayerData.myActualGold;
            actualGold2.text = "Gold: " + PlayerData.myActualGold;
            lvlText2.text = "Level: " + PlayerData.unitsLevel[actualSelectedUnit];

            // Either spear unit grants the same achievement.
            if(actualSelectedUnit == (int)UnitType.Spearman || actualSelectedUnit == (int)UnitType.BlackSpearman)
            {
                Achievements.SetAchievementByName(AchievementName.WithSpearInHand);
                SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_WITH_SPEAR_IN_HAND_ID");
            }

            SaveAndLoad.SaveUpdateUnitsLevel(actualSelectedUnit);

            UnlockButtons();
        }
    }

    /// <summary>
    /// Upgrade path for skills; it alone raises allSkillLevels.
    /// </summary>
    private void SetSkillLevel() {

        // Example: buying FireArrow gives level 1 with the counter unchanged; two upgrades give
        // level 3 and raise the counter by 2.
        allSkillLevels++;

        SaveAndLoad.SaveAllSkillsUpgrades(allSkillLevels);

        PlayerData.skillsLevel[actualSelectedSkill] += 1;

        if (actualSelectedSkill <= 20) { lvlText.text = "Level: " + PlayerData.skillsLevel[actualSelectedSkill]; }
        else { lvlText2.text = "Level: " + PlayerData.skillsLevel[actualSelectedSkill]; }

        SaveAndLoad.SaveUpdateSkillsLevel(actualSelectedSkill);

        UnlockButtons();

    }

    /// <summary>
    /// Tower upgrade; the achievement fires only on the step that lands exactly on 5, and Upgrade
    /// blocks further steps.
    /// </summary>
    private void SetTowerLevel() {
        PlayerData.towersLevel[actualSelectedTower] += 1;

        lvlText2.text = "Level: " + PlayerData.towersLevel[actualSelectedTower];

        if (PlayerData.towersLevel[actualSelectedTower] == 5)
        {
            Achievements.SetAchievementByName(AchievementName.UltimateTower);
            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ULTIMATE_TOWER_ID");
        }

        SaveAndLoad.SaveUpdateTowersLevel(actualSelectedTower);

        UnlockButtons();


    }
    /// <summary>
    /// Unit upgrade; no achievement here, and the cap of 2 is enforced by Upgrade.
    /// </summary>
    private void SetUnitLevel() {
        PlayerData.unitsLevel[actualSelectedUnit] += 1;

        lvlText2.text = "Level: " + PlayerData.unitsLevel[actualSelectedUnit];

        SaveAndLoad.SaveUpdateUnitsLevel(actualSelectedUnit);

        UnlockButtons();
    }
       

    /// <summary>
    /// Most skills are free or need a level in another skill. Arrows: IceArrow 2 opens
    /// ResistantArmour, ResistantArmour 3 opens DoubleArrows, DoubleArrows 1 opens TripleArrows and
    /// DoubleDamageArrow. Spears: IceSpear 2 opens FireSpear, FireSpear 2 opens PoisonSpear,
    /// IceSpear 3 opens LighterSpears, LighterSpears 4 opens DoubleSpears. Unknown ids log and
    /// return false.
    /// </summary>
    private bool CanIBuyThisSkill(int skillId) {            //HERE IS WHEN THIS SKILLS IS UNLOCKING
        switch (skillId)
        {
            case (int)SkillType.FireArrow:
                return true;
            case (int)SkillType.IceArrow:
                return true;
            case (int)SkillType.PoisonArrow:
                return true;
            case (int)SkillType.NormalArrow:
                return true;
            case (int)SkillType.DoubleDamageArrow:
                if (PlayerData.skillsLevel[(int)SkillType.DoubleArrows] >= 1 || PlayerData.skillsLevel[(int)SkillType.LighterArrows] >= 4)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.DoubleArrows:
                if (PlayerData.skillsLevel[(int)SkillType.ResistantArmour] >= 3)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.TripleArrows:
                if (PlayerData.skillsLevel[(int)SkillType.DoubleArrows] >= 1)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.LighterArrows:
                if (PlayerData.skillsLevel[(int)SkillType.FireArrow] >= 3 || PlayerData.skillsLevel[(int)SkillType.IceArrow] >= 2)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.ResistantArmour:
                if (PlayerData.skillsLevel[(int)SkillType.IceArrow] >= 2 || PlayerData.skillsLevel[(int)SkillType.PoisonArrow] >= 3)
                {
                    return true;
                }
                else return false;

            //END OF FIRST ROW

            case (int)SkillType.FireSpear:
                if (PlayerData.skillsLevel[(int)SkillType.IceSpear] >= 2)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.IceSpear:
                return true;
            case (int)SkillType.PoisonSpear:
                if (PlayerData.skillsLevel[(int)SkillType.FireSpear] >= 2)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.NormalSpear:
                return true;
            // ExplodingSpear has two routes: one DoubleSpears level or PoisonSpear at level 3.
            case (int)SkillType.ExplodingSpear:
                if (PlayerData.skillsLevel[(int)SkillType.DoubleSpears] >= 1 || PlayerData.skillsLevel[(int)SkillType.PoisonSpear] >= 3)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.DoubleSpears:
                if (PlayerData.skillsLevel[(int)SkillType.LighterSpears] >= 4)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.LighterSpears:
                if (PlayerData.skillsLevel[(int)SkillType.IceSpear] >= 3)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.ResistantSpearArmour:
                return true;

            //END OF SECOND ROW

            case (int)SkillType.Spikes:
                // Third-row skills depend on the upgrade counter rather than on a specific skill.
                if (allSkillLevels >= 5)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.GoldScavenger:
                if (allSkillLevels >= 7)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.RepairCrew:
                if (allSkillLevels >= 10)
                {
                    return true;
                }
                else return false;
            case (int)SkillType.RainOfArrows:
                return true;
            case (int)SkillType.FlameFloor:
                return true;
            case (int)SkillType.IceWall:
                return true;


            default:
                Debug.Log("I can`t find skill type");
                return false;

        }
    }

    /// <summary>
    /// Towers open in a chain: LightWoodenTower 2 opens HeavyWoodenTower and 4 opens
    /// SolidWoodenTower; SolidWoodenTower 2 or HeavyWoodenTower 3 opens LightStoneTower;
    /// LightStoneTower 3, HeavyStoneTower 3 and BlackTower 2 each open the next tower.
    /// </summary>
    private bool CanIBuyThisTower(int towerId) {
        switch (towerId)
        {
            case (int)TowerType.LightWoodenTower:
                return true;

            case (int)TowerType.HeavyWoodenTower:
                if (PlayerData.towersLevel[(int)TowerType.LightWoodenTower] >= 2)
                {
                    return true;
                }
                else return false;


            case (int)TowerType.SolidWoodenTower:
                if (PlayerData.towersLevel[(int)TowerType.LightWoodenTower] >= 4)
                {
                    return true;
                }
                else { return false; }


            case (int)TowerType.LightStoneTower:
                if (PlayerData.towersLevel[(int)TowerType.SolidWoodenTower] >= 2 || PlayerData.towersLevel[(int)TowerType.HeavyWoodenTower] >= 3)
                {
                    return true;
                }
                else { return false; }


            case (int)TowerType.HeavyStoneTower:
                if (PlayerData.towersLevel[(int)TowerType.LightStoneTower] >= 3)
                {
                    return true;
                }
                else { return false; }


            case (int)TowerType.BlackTower:
                if (PlayerData.towersLevel[(int)TowerType.HeavyStoneTower] >= 3)
                {
                    return true;
                }
                else { return false; }

            // CrystalBought opens CrystalTower without any BlackTower level.
            case (int)TowerType.CrystalTower:
                if (PlayerData.towersLevel[(int)TowerType.BlackTower] >= 2 || CrystalBought)
                {
                    return true;
                }
                else { return false;}


            default:
                Debug.Log("I can`t find Tower type");
                return false;

        }
    }

    /// <summary>
    /// Units open by game progress with strict comparisons: ArmourdeArcher needs playerGameLevel 3
    /// or more, Spearman 5, FrostArcher 8, GoldenArcher 10 and BlackSpearman 12, with GoldenBought
    /// and BlackBought as alternatives for the last two.
    /// </summary>
    private bool CanIBuyThisUnit(int unitId)
    {
        switch (unitId)
        {
            case (int)UnitType.Archer:
                return true;                //ONLY ZERO LEVELS!

            case (int)UnitType.ArmourdeArcher:
                if (PlayerData.playerGameLevel > 2)
                {
                    return true;
                }
                else return false;

            case (int)UnitType.FrostArcher:
                if (PlayerData.playerGameLevel > 7)
                {
                    return true;
                }
                else return false;

            case (int)UnitType.GoldenArcher:
                if (PlayerData.playerGameLevel > 9 || GoldenBought)
                {
                    return true;
                }
                else return false;

            case (int)UnitType.Spearman:
                if (PlayerData.playerGameLevel > 4)
                {
                    return true;
                }
                else return false;

            case (int)UnitType.BlackSpearman:
                if (PlayerData.playerGameLevel > 11 || BlackBought)
                {
                    return true;
                }
                else return false;

            case (int)UnitType.FriendlyMonster:
                // FriendlyMonster needs specialGameLevel1 of at least 28 and the difficulty stored
                // at entry 28 of LevelToDifficulty to be Hard.
                if (PlayerData.specialGameLevel1 >= 28 && PlayerData.LevelToDifficulty[28] == GameDifficulty.Hard)
                {
                    return true;
                }
                else return false;

            default:
                Debug.Log("I can`t find Unit type");
                return false;
        }
    }



    /// <summary>
    /// Order matters: CheckMicro sets the bought flags, and the saved levels, towers, units and
    /// upgrade count load before UnlockButtons evaluates the unlock rules; the panel text and image
    /// references are found only after that.
    /// </summary>
    private void Start() {

        CheckMicro();

        // Runs SetButton.SetActive(false) once per owned skill, so it ends hidden when any skill
        // is owned and is left as is otherwise.
        for (int i = 0; i < PlayerData.myActualSkills.Count; i++)
        {

            SetButton.SetActive(false);              //we have a actual skill and we don`t need that type skill

        }

        // Gold comes from the PlayerPrefs key Gold, or 100 when none was saved, replacing whatever
        // PlayerData held.
        PlayerData.myActualGold = PlayerPrefs.GetInt("Gold", 100);			//actualy has my save gold if have

        notActiveButton = new Color32(70, 70, 70, 255);
        activeButton = new Color32(255, 255, 255, 255);

        SaveAndLoad.LoadMyActualSkillsLevel();      //first load all skills to test

        SaveAndLoad.LoadTowers();

        SaveAndLoad.LoadUnits();

        allSkillLevels = SaveAndLoad.LoadMyAllSkillsLevels();

        UnlockButtons();                            //than unlock what you have in skillsLevel

        // ActualSelected*, the Add* methods and the Set*Level methods write these references, so
        // they need Start to have run.
        lvlText = GameObject.Find("lvl").GetComponent<Text>();
        lvlText2 = GameObject.Find("lvl2").GetComponent<Text>();

        description = GameObject.Find("Description").GetComponent<Text>();
        description2 = GameObject.Find("Text_Desc_Equip").GetComponent<Text>();
        icon = GameObject.Find("Img_InsideSkill").GetComponent<Image>();
        icon2 = GameObject.Find("Img_InsideTower").GetComponent<Image>();
        actualGold = GameObject.Find("txt_Gold").GetComponent<Text>();
        actualGold.text = "Gold: " + PlayerData.myActualGold;			//Load info about actual gold
        actualGold2 = GameObject.Find("txt_Gold2").GetComponent<Text>();
        actualGold2.text = "Gold: " + PlayerData.myActualGold;

        // Both Buy buttons start unclickable; UpdateCost enables the visible one once a price is
        // set and affordable.
        GameObject.Find("btn_buy2").GetComponent<Button>().interactable = false;
        GameObject.Find("btn_buy").GetComponent<Button>().interactable = false;


        MuteCheck();

        // Forces a button refresh on the first Update.
        checkButtons = true;
    }

    /// <summary>
    /// Pauses all audio through AudioListener.pause when PlayerData marks audio as muted, and
    /// resumes it otherwise.
    /// </summary>
    private void MuteCheck() {
        GameObject check = GameObject.Find("Checkmark");

        if(PlayerData.audioIsMuted)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }


    }



    /// <summary>
    /// Each frame applies a pending button refresh and attaches the 1-gold listeners for bought
    /// items.
    /// </summary>
    private void Update() {
        if(checkButtons)
        {
            ShowBuyAndSetButtons();
        }

        // Checking every frame lets a flag raised after Start still get its listener; the
        // ListenerAdded guards attach each listener once instead of on every frame.
        if (CrystalBought && !crystalListenerAdded)
        {
            GameObject crystalBtn = GameObject.Find("CrystalTower");

            // SetCost(1) keeps the price at 1 for every level, because each growth step adds
            // (int)(1 × 0.45) = 0, and likewise 0 for units at 0.6.
            crystalBtn.GetComponent<Button>().onClick.AddListener(delegate {
                SetCost(1);
            });
            crystalListenerAdded = true;
        }

        if (GoldenBought && !goldenListenerAdded)
        {
            GameObject archerBtn = GameObject.Find("GoldenArcher");

            archerBtn.GetComponent<Button>().onClick.AddListener(delegate {
                SetCost(1);
            });
            goldenListenerAdded = true;
        }

        if (BlackBought && !blackListenerAdded)
        {
            GameObject spearmanBtn = GameObject.Find("BlackSpearman");

            spearmanBtn.GetComponent<Button>().onClick.AddListener(delegate {
                SetCost(1);
            });
            blackListenerAdded = true;
        }

    }

    /// <summary>
    /// Decides which of Buy, Upgrade and Set to show for the current selection, finding ownership
    /// by a linear search of that category's owned list. Owned items hide Buy and show Upgrade
    /// below their cap; Set appears only for an owned tower or unit that is not equipped; unowned
    /// items show Buy only.
    /// </summary>
    private void ShowBuyAndSetButtons() {
        bool HaveThis = false;

        if (elementType == ElementType.Tower)
        {
            for (int i = 0; i < PlayerData.towers.Count; i++)
            {
                if (actualSelectedTower == PlayerData.towers[i])
                {
                    HaveThis = true;
                    break;
                }
            }
        }
        else if (elementType == ElementType.Unit)
        {
            for (int i = 0; i < PlayerData.units.Count; i++)
            {
                if (actualSelectedUnit == PlayerData.units[i])
                {
                    HaveThis = true;
                    break;
                }
            }
        }
        else if (elementType == ElementType.Skill)
        {
            for (int i = 0; i < PlayerData.myActualSkills.Count; i++)
            {
                if (actualSelectedSkill == (int)PlayerData.myActualSkills[i])
                {
                    HaveThis = true;
                    break;
                }
            }
        }
        else
        {
            Debug.Log("I don`t now what is this element");
        }


        if (HaveThis)
        {
            if (elementType == ElementType.Skill)
            {

                if (actualSelectedSkill <= 20)
                {
                    Buy1Button.SetActive(false);        //HIDE IF HAVE
                    buy1IsActive = false;

                    // Single-level skills hide Upgrade1Button at level 1; ExplodingSpear is not in
                    // this list, so here it is capped at 5 and its cap of 2 comes from UpdateCost
                    // and HideUpgrade.
                    if (actualSelectedSkill == (int)SkillType.DoubleArrows || actualSelectedSkill == (int)SkillType.DoubleSpears || actualSelectedSkill == (int)SkillType.TripleArrows
                        || actualSelectedSkill == (int)SkillType.DoubleDamageArrow || actualSelectedSkill == (int)SkillType.RainOfArrows
            || actualSelectedSkill == (int)SkillType.FlameFloor || actualSelectedSkill == (int)SkillType.IceWall)
                    {

                        if (PlayerData.skillsLevel[actualSelectedSkill] >= 1)
                        {
                            Upgrade1Button.SetActive(false);
                            lvlText.text = "Level: MAX";
                            GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: MAX LVL";
                        }
                    }
                    else if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
                    {
                            Upgrade1Button.SetActive(false);
                            lvlText.text = "Level: MAX";
                            GameObject.Find("txt_Cost").GetComponent<Text>().text = "Cost: MAX LVL";
                        
                    }
                    else
                    {
                        Upgrade1Button.SetActive(true);
                    }

                }
                else
                {
                    Buy2Button.SetActive(false);        //HIDE IF HAVE
                    buy2IsActive = false;

                    if (actualSelectedSkill == (int)SkillType.DoubleArrows || actualSelectedSkill == (int)SkillType.DoubleSpears || actualSelectedSkill == (int)SkillType.TripleArrows
                        || actualSelectedSkill == (int)SkillType.DoubleDamageArrow || actualSelectedSkill == (int)SkillType.RainOfArrows
            || actualSelectedSkill == (int)SkillType.FlameFloor || actualSelectedSkill == (int)SkillType.IceWall)
                    {
                        if (PlayerData.skillsLevel[actualSelectedSkill] >= 1)
                        {
                            Upgrade2Button.SetActive(false);
                            lvlText2.text = "Level: MAX";
                            GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                        }
                    }
                    else if (PlayerData.skillsLevel[actualSelectedSkill] >= 5)
                    {
                        Upgrade2Button.SetActive(false);
                        lvlText2.text = "Level: MAX";
                        GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                    }
                    else
                    {
                        Upgrade2Button.SetActive(true);
                    }


                }
                // Skills never use SetButton.
                SetButton.SetActive(false);
            }
            else if (elementType == ElementType.Tower)
            {
                Buy2Button.SetActive(false);        //HIDE IF HAVE
                buy2IsActive = false;
                if (PlayerData.towersLevel[actualSelectedTower] >= 5)
                {
                    Upgrade2Button.SetActive(false);
                    lvlText2.text = "Level: MAX";
                    GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                }
                else
                {
                    Upgrade2Button.SetActive(true);
                }

                // Set is offered only when the owned tower differs from the equipped one.
                if (actualSelectedTower == (int)PlayerData.myActualTower)
                {
                    SetButton.SetActive(false);
                }
                else
                {
                    SetButton.SetActive(true);
                }

            }
            else
            {
                Buy2Button.SetActive(false);        //HIDE IF HAVE
                buy2IsActive = false;
                // Units cap at level 2 rather than 5.
                if (PlayerData.unitsLevel[actualSelectedUnit] >= 2)
                {
                    Upgrade2Button.SetActive(false);
                    lvlText2.text = "Level: MAX";
                    GameObject.Find("txt_Cost2").GetComponent<Text>().text = "Cost: MAX LVL";
                }
                else
                {
                    Upgrade2Button.SetActive(true);
                }

                if (actualSelectedUnit == (int)PlayerData.myActualUnit)
                {
                    SetButton.SetActive(false);
                }
                else
                {
                    SetButton.SetActive(true);
                }
            }


        }
        else
        {
            // Unowned: Buy is shown and recorded in buy1IsActive or buy2IsActive so UpdateCost can
            // find it; towers and units always use the second panel's Buy.
            if (elementType == ElementType.Skill)
            {
                if (actualSelectedSkill <= 20)
                {
                    Buy1Button.SetActive(true);
                    buy1IsActive = true;
                    Upgrade1Button.SetActive(false);
                }
                else
                {
                    Buy2Button.SetActive(true);
                    buy2IsActive = true;
                    Upgrade2Button.SetActive(false);
                }
                SetButton.SetActive(false);
            }
            else
            {
                Buy2Button.SetActive(true);
                buy2IsActive = true;
                Upgrade2Button.SetActive(false);
                SetButton.SetActive(false);
            }

        }

        // Clearing the flag stops Update from calling this on every frame.
        checkButtons = false;

    }

    /// <summary>
    /// Loads the saved bool flags and raises GoldenBought, BlackBought and CrystalBought from them;
    /// it only ever sets them true, never back to false.
    /// </summary>
    public void CheckMicro() {

        SaveAndLoad.LoadBools();

        if (PlayerData._MicroArcher == true)
        {
            GoldenBought = true;
        }
        if (PlayerData._MicroSpear)
        {
            BlackBought = true;
        }
        if (PlayerData._MicroTower)
        {
            CrystalBought = true;
        }
    }



}
