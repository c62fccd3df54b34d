/*
 * Chooses which projectile prefab the player's unit fires and computes the stat tables for each
 * active skill from saved skill levels. Start sorts the current unit into archer, spearman or
 * monster, allocates the static stat arrays, fills them, loads the category's prefabs from
 * Resources and arms the normal shot. The Activate methods write the chosen prefab into the shared
 * static WeaponScript.shotPrefab and record actualActiveSkill; selecting the skill already armed
 * drops back to the normal shot. Update drives the friendly monster's attack switches through
 * flags in PlayerData. Other scripts read the armed skill and its numbers through the public
 * static fields.
 */
using System;
using UnityEngine;

public class PlayerActiveSkills : MonoBehaviour {
    /// <summary>
    /// Static, so other scripts read the armed skill directly; Start resets it to NormalArrow, and
    /// every Activate call overwrites it together with the prefab.
    /// </summary>
    public static SkillType actualActiveSkill;

    /// <summary>
    /// Stat tables read by position. Start allocates each with a fixed length, replacing any
    /// earlier arrays, and the matching Stats method then writes into it.
    /// </summary>
    public static float[] normalArrowSpearStats;
    public static float[] fireArrowSpearStats;
    public static float[] iceArrowSpearStats;
    public static float[] poisonArrowSpearStats;
    public static float[] explodingSpearStats;

    /// <summary>
    /// Static copy of unitCategory, set once in Start, for scripts that need the category without a
    /// reference to this component.
    /// </summary>
    public static UnitCategory publicUnitCategory;

    /// <summary>
    /// Prefabs for the current category, loaded in Start. ExplodingSpear is only loaded for
    /// spearmen, so it stays null for archers and the monster.
    /// </summary>
    private Transform NormalArrowSpear;
    private Transform FireArrowSpear;
    private Transform IceArrowSpear;
    private Transform PoisonArrowSpear;
    private Transform ExplodingSpear;
    private bool particleSystemActive = false;
    private Transform shotPrefab;
    private UnitCategory unitCategory;

    /// <summary>
    /// Toggles the fire shot. The particle call also toggles, so a second press both hides the
    /// flame effect and restores the normal prefab, keeping the visual in step with the armed shot.
    /// </summary>
    public void ActivateFireArrow() {
        ChangeParticleSystemState("FlameSystem");
        // Compares against the shared WeaponScript.shotPrefab: if fire is already armed, a second
        // press reverts to the normal shot instead of arming fire again.
        if(WeaponScript.shotPrefab == FireArrowSpear) 
            ActivateNormalArrow();
        else {
            WeaponScript.shotPrefab = FireArrowSpear;
            actualActiveSkill = SkillType.FireArrow;
        }
    }

    /// <summary>
    /// Same toggle as the fire shot, paired with the icing particle system.
    /// </summary>
    public void ActivateIceArrow() {
        ChangeParticleSystemState("IcingSystem");
        if(WeaponScript.shotPrefab == IceArrowSpear) 
            ActivateNormalArrow();
        else {
            WeaponScript.shotPrefab = IceArrowSpear;
            actualActiveSkill = SkillType.IceArrow;
        }
    }

    /// <summary>
    /// Same toggle, but the monster skips the particle switch, so choosing poison leaves its
    /// particle renderers as they are.
    /// </summary>
    public void ActivatePoisonArrow() {
        if(unitCategory!=UnitCategory.Monster)
            ChangeParticleSystemState("PoisonSystem");
       
        // For the monster this method is also called from Update; if poison is already armed when
        // it runs again, the call reverts to the normal shot.
        if(WeaponScript.shotPrefab == PoisonArrowSpear) 
            ActivateNormalArrow();
        else {
            WeaponScript.shotPrefab = PoisonArrowSpear;
            actualActiveSkill = SkillType.PoisonArrow;
        }
    }

    /// <summary>
    /// Only spearmen load the ExplodingSpear prefab, and only spearmen have DustParticle hidden
    /// when another effect is switched on.
    /// </summary>
    public void ActivateExplodingSpear() {
        ChangeParticleSystemState("DustParticle");
        if(WeaponScript.shotPrefab == ExplodingSpear) 
            ActivateNormalArrow();
        else {
            WeaponScript.shotPrefab = ExplodingSpear;
            actualActiveSkill = SkillType.ExplodingSpear;
        }
    }

    /// <summary>
    /// Order matters: the category first, because the Stats methods and the prefab choice branch on
    /// it; the arrays before the Stats methods write into them; the saved levels before those
    /// methods read PlayerData.skillsLevel; the prefabs before ActivateNormalArrow arms one.
    /// </summary>
    void Start() {
        // The category comes from where myActualUnit sits in UnitType: up to GoldenArcher is an
        // archer, after it up to BlackSpearman a spearman, beyond BlackSpearman the monster.
        // BlackSpearman itself is caught by the second test, so the third test only sees later
        // values.
        if(PlayerData.myActualUnit <= UnitType.GoldenArcher)
            unitCategory = UnitCategory.Archer;
        else if(PlayerData.myActualUnit > UnitType.GoldenArcher && PlayerData.myActualUnit <= UnitType.BlackSpearman)
            unitCategory = UnitCategory.Spearman;
        else if(PlayerData.myActualUnit >= UnitType.BlackSpearman)
            unitCategory = UnitCategory.Monster;

        publicUnitCategory = unitCategory;
        
        // Reset here because the field is static and would otherwise keep its value from an
        // earlier scene.
        actualActiveSkill = SkillType.NormalArrow;
        
        // The lengths fix the valid indices: one value for the normal shot, two for fire and ice,
        // three for poison and exploding.
        normalArrowSpearStats = new float[1];
        fireArrowSpearStats = new float[2];
        iceArrowSpearStats = new float[2];
        poisonArrowSpearStats = new float[3];
        explodingSpearStats = new float[3];

        // Placed before the Stats calls below, which index PlayerData.skillsLevel by SkillType.
        SaveAndLoad.LoadMyActualSkillsLevel();
        
        // Each call reads the level for the current category and writes that skill's array. The
        // fire and ice calls give the monster level 0, so its fire and ice arrays are zeroed;
        // ExplodingSpearStats reads its level for every category.
        NormalArrowStats();
        FireArrowStats();
        IceArrowStats();
        PoisonArrowStats();
        ExplodingSpearStats();

        // Resources.Load with the as Transform cast yields null when the asset is missing or is
        // not a Transform.
        if(unitCategory == UnitCategory.Archer) {
            NormalArrowSpear = Resources.Load("Weapons/NormalArrow", typeof(Transform)) as Transform;
            FireArrowSpear = Resources.Load("Weapons/FireArrow", typeof(Transform)) as Transform;
            IceArrowSpear = Resources.Load("Weapons/IceArrow", typeof(Transform)) as Transform;
            PoisonArrowSpear = Resources.Load("Weapons/PoisonArrow", typeof(Transform)) as Transform;
        }
        else if(unitCategory == UnitCategory.Spearman) {
            NormalArrowSpear = Resources.Load("Weapons/NormalSpear", typeof(Transform)) as Transform;
            FireArrowSpear = Resources.Load("Weapons/FireSpear", typeof(Transform)) as Transform;
            IceArrowSpear = Resources.Load("Weapons/IceSpear", typeof(Transform)) as Transform;
            PoisonArrowSpear = Resources.Load("Weapons/PoisonSpear", typeof(Transform)) as Transform;
            ExplodingSpear = Resources.Load("Weapons/ExplodingSpear", typeof(Transform)) as Transform;
        }
        else if(unitCategory == UnitCategory.Monster) {
            // The monster's normal and poison shots both use acid prefabs, while its fire and ice
            // entries reuse the archer arrows.
            NormalArrowSpear = Resources.Load("Weapons/NormalAcidYellow", typeof(Transform)) as Transform;
            FireArrowSpear = Resources.Load("Weapons/FireArrow", typeof(Transform)) as Transform;
            IceArrowSpear = Resources.Load("Weapons/IceArrow", typeof(Transform)) as Transform;
            PoisonArrowSpear = Resources.Load("Weapons/NormalAcid", typeof(Transform)) as Transform;
        }

        // Arms the normal shot so the unit fires something before any skill is chosen.
        ActivateNormalArrow();
    }

    /// <summary>
    /// Acts only for the monster, and only while friendlyMonsterAttackTypeChange is false; setting
    /// that flag to true after a switch keeps the block from running again every frame.
    /// </summary>
    void Update() {
        if(unitCategory == UnitCategory.Monster && PlayerData.friendlyMonsterAttackTypeChange == false) {
            // Attack number 2 arms poison and rewrites its stats to the fixed monster values 4, 70
            // and 0.8; number 3 returns to the normal shot and resets the number to 1. Number 1
            // does nothing here.
            if(PlayerData.friendlyMonsterAttackNumber == 2) {
                ActivatePoisonArrow();
                PoisonArrowStats();
                PlayerData.friendlyMonsterAttackTypeChange = true;
            }
            else if(PlayerData.friendlyMonsterAttackNumber == 3) {
                ActivateNormalArrow();
                NormalArrowStats();
                PlayerData.friendlyMonsterAttackNumber = 1;
                PlayerData.friendlyMonsterAttackTypeChange = true;
            }
        }
    }

    /// <summary>
    /// Toggles by renderer state, not by which skill is armed: a visible named system is hidden;
    /// otherwise the other effects are hidden first so at most one shows, then the named one is
    /// shown. Every object looked up must be in the scene, because each Find result is used
    /// directly.
    /// </summary>
    private void ChangeParticleSystemState(string particleSystemName) {
        if(GameObject.Find(particleSystemName).GetComponent<ParticleSystem>().renderer.enabled) 
            GameObject.Find(particleSystemName).GetComponent<ParticleSystem>().renderer.enabled = false;
        else {
            GameObject.Find("PoisonSystem").GetComponent<ParticleSystem>().renderer.enabled = false;
            GameObject.Find("IcingSystem").GetComponent<ParticleSystem>().renderer.enabled = false;
            GameObject.Find("FlameSystem").GetComponent<ParticleSystem>().renderer.enabled = false;
            // In this branch DustParticle is only looked up for spearmen, so other categories do
            // not need it in the scene.
            if(unitCategory == UnitCategory.Spearman)
                GameObject.Find("DustParticle").GetComponent<ParticleSystem>().renderer.enabled = false;
            // The monster never gets an effect switched on; for it this method can only hide
            // effects.
            if(unitCategory != UnitCategory.Monster)
                GameObject.Find(particleSystemName).GetComponent<ParticleSystem>().renderer.enabled = true;
        }
    }

    /// <summary>
    /// Called from Start, from Update for the monster, and from each Activate method when its skill
    /// is pressed a second time. The recorded skill is NormalSpear for spearmen and NormalArrow for
    /// archers and the monster.
    /// </summary>
    private void ActivateNormalArrow() {
        WeaponScript.shotPrefab = NormalArrowSpear;
        if(unitCategory == UnitCategory.Archer)
            actualActiveSkill = SkillType.NormalArrow;
        else if(unitCategory == UnitCategory.Spearman)
            actualActiveSkill = SkillType.NormalSpear;
        else if(unitCategory == UnitCategory.Monster)
            actualActiveSkill = SkillType.NormalArrow;
    }

    /// <summary>
    /// Sets how many enemies a normal shot damages; at level 5 that is 5. The monster is fixed at
    /// level 5.
    /// </summary>
    private void NormalArrowStats() {
        int skillLevel = 0;
        if(unitCategory == UnitCategory.Archer) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.NormalArrow];
        else if(unitCategory == UnitCategory.Spearman) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.NormalSpear];
        else if(unitCategory == UnitCategory.Monster) 
            skillLevel = 5;
        
        // Example: an archer whose saved NormalArrow level is 3 gets normalArrowSpearStats[0] = 3.
        // Any level outside 1 to 5, such as 0, falls to the default and writes 0.
        switch(skillLevel) {
            case 1:
                if(unitCategory == UnitCategory.Archer)
                    normalArrowSpearStats[0] = 1; // Anzahl dmg Gegner
                else if(unitCategory == UnitCategory.Spearman)
                    normalArrowSpearStats[0] = 1; // Anzahl dmg Gegner
                break;
            case 2:
                if(unitCategory == UnitCategory.Archer)
                    normalArrowSpearStats[0] = 2; // Anzahl dmg Gegner
                else if(unitCategory == UnitCategory.Spearman)
                    normalArrowSpearStats[0] = 2; // Anzahl dmg Gegner
                break;
            case 3:
                if(unitCategory == UnitCategory.Archer)
                    normalArrowSpearStats[0] = 3; // Anzahl dmg Gegner
                else if(unitCategory == UnitCategory.Spearman)
                    normalArrowSpearStats[0] = 3; // Anzahl dmg Gegner
                break;
            case 4:
                if(unitCategory == UnitCategory.Archer)
                    normalArrowSpearStats[0] = 4; // Anzahl dmg Gegner
                else if(unitCategory == UnitCategory.Spearman)
                    normalArrowSpearStats[0] = 4; // Anzahl dmg Gegner
                break;
            // Level 5 is the only case with a monster branch, which is enough because the
            // monster's level is always 5.
            case 5:
                if(unitCategory == UnitCategory.Archer)
                    normalArrowSpearStats[0] = 5; // Anzahl dmg Gegner
                else if(unitCategory == UnitCategory.Spearman || unitCategory == UnitCategory.Monster)
                    normalArrowSpearStats[0] = 5; // Anzahl dmg Gegner
                break;
            default: // noch nix gekauft
                normalArrowSpearStats[0] = 0; // Anzahl dmg Gegner
                break;
        }
    }

    /// <summary>
    /// Fire table: index 0 is a damage multiplier, index 1 a chance between 0 and 1. Only archers
    /// and spearmen read a saved level; the monster keeps level 0 and gets zeros. Both branches of
    /// each case set the same numbers.
    /// </summary>
    private void FireArrowStats() {
        int skillLevel = 0;
        if(unitCategory == UnitCategory.Archer) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.FireArrow];
        else if(unitCategory == UnitCategory.Spearman) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.FireSpear];
        
        // Example: a spearman at level 4 gets [3, 0.4]; level 5 jumps to [4, 0.7].
        switch(skillLevel) {
            case 1: // doppelter Schaden für 10%
                if(unitCategory == UnitCategory.Archer) {
                    fireArrowSpearStats[0] = 2; // Schadensmult
                    fireArrowSpearStats[1] = 0.1f; // Wahrscheinlichkeit
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    fireArrowSpearStats[0] = 2; // Schadensmult
                    fireArrowSpearStats[1] = 0.1f; // Wahrscheinlichkeit
                }
                break;
            case 2: // doppelter Schaden für 20%
                if(unitCategory == UnitCategory.Archer) {
                    fireArrowSpearStats[0] = 2;
                    fireArrowSpearStats[1] = 0.2f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    fireArrowSpearStats[0] = 2;
                    fireArrowSpearStats[1] = 0.2f;
                }
                break;
            case 3: // dreifacher Schaden für 30%
                if(unitCategory == UnitCategory.Archer) {
                    fireArrowSpearStats[0] = 3;
                    fireArrowSpearStats[1] = 0.3f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    fireArrowSpearStats[0] = 3;
                    fireArrowSpearStats[1] = 0.3f;
                }
                break;
            case 4: // dreifacher Schaden für 40%
                if(unitCategory == UnitCategory.Archer) {
                    fireArrowSpearStats[0] = 3;
                    fireArrowSpearStats[1] = 0.4f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    fireArrowSpearStats[0] = 3;
                    fireArrowSpearStats[1] = 0.4f;
                }
                break;
            case 5: // vierfacher Schaden für 70%
                if(unitCategory == UnitCategory.Archer) {
                    fireArrowSpearStats[0] = 4;
                    fireArrowSpearStats[1] = 0.7f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    fireArrowSpearStats[0] = 4;
                    fireArrowSpearStats[1] = 0.7f;
                }
                break;
            default:
                fireArrowSpearStats[0] = 0;
                fireArrowSpearStats[1] = 0f;
                break;
        }       
    }

    /// <summary>
    /// Ice table: index 0 is a damage multiplier from 1 to 4, index 1 a slowdown in whole percent
    /// from 20 to 50, unlike the 0 to 1 chances in the fire and poison tables. The monster keeps
    /// level 0 and gets zeros.
    /// </summary>
    private void IceArrowStats() {
        int skillLevel = 0;
        if(unitCategory == UnitCategory.Archer) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.IceArrow];
        else if(unitCategory == UnitCategory.Spearman) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.IceSpear];
        
        // Example: level 3 gives [2, 30], the same multiplier as level 2 with a larger slowdown.
        switch(skillLevel) {
            case 1: // +100% Schaden, 20% langsamer
                if(unitCategory == UnitCategory.Archer) {
                    iceArrowSpearStats[0] = 1; // Schadensmult
                    iceArrowSpearStats[1] = 20f; // Slowing in %
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    iceArrowSpearStats[0] = 1; // Schadensmult
                    iceArrowSpearStats[1] = 20f;
                }
                break;
            case 2: // +200% Schaden, 25% langsamer
                if(unitCategory == UnitCategory.Archer) {
                    iceArrowSpearStats[0] = 2;
                    iceArrowSpearStats[1] = 25f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    iceArrowSpearStats[0] = 2;
                    iceArrowSpearStats[1] = 25f;
                }
                break;
            case 3: // +200% Schaden, 30% langsamer
                if(unitCategory == UnitCategory.Archer) {
                    iceArrowSpearStats[0] = 2;
                    iceArrowSpearStats[1] = 30f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    iceArrowSpearStats[0] = 2;
                    iceArrowSpearStats[1] = 30f;
                }
                break;
            case 4: // +300% Schaden, 40% langsamer
                if(unitCategory == UnitCategory.Archer) {
                    iceArrowSpearStats[0] = 3;
                    iceArrowSpearStats[1] = 40f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    iceArrowSpearStats[0] = 3;
                    iceArrowSpearStats[1] = 40f;
                }
                break;
            case 5: // +400% Schaden, 50% langsamer
                if(unitCategory == UnitCategory.Archer) {
                    iceArrowSpearStats[0] = 4;
                    iceArrowSpearStats[1] = 50f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    iceArrowSpearStats[0] = 4;
                    iceArrowSpearStats[1] = 50f;
                }
                break;
            default:
                iceArrowSpearStats[0] = 0;
                iceArrowSpearStats[1] = 0f;
                break;
        }       
    }

    /// <summary>
    /// Poison table: index 0 is a damage multiple, index 1 the poison duration, index 2 a chance
    /// between 0 and 1. Update calls this again when the monster switches to poison.
    /// </summary>
    private void PoisonArrowStats() {
        int skillLevel = 0;
        if(unitCategory == UnitCategory.Archer) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.PoisonArrow];
        else if(unitCategory == UnitCategory.Spearman) 
            skillLevel = PlayerData.skillsLevel[(int)SkillType.PoisonSpear];
        else if(unitCategory == UnitCategory.Monster)
            skillLevel = 5;
        
        // Example: a spearman at level 3 gets [2, 30, 0.2]. The monster's level is always 5, so
        // only its own branch under case 5 applies, giving [4, 70, 0.8], above the player's level
        // 5 values.
        switch(skillLevel) {
            case 1:
                if(unitCategory == UnitCategory.Archer) {
                    poisonArrowSpearStats[0] = 1; // vielfaches vom normalen Schaden
                    poisonArrowSpearStats[1] = 10; // Zeit die Vergiftet wird
                    poisonArrowSpearStats[2] = 0.1f; //Wahrscheinlichkeit
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    poisonArrowSpearStats[0] = 1; // Schadensmult
                    poisonArrowSpearStats[1] = 10f; // Zeit
                    poisonArrowSpearStats[2] = 0.1f; // Wahrscheinlichkeit
                }
                break;
            case 2:
                if(unitCategory == UnitCategory.Archer) {
                    poisonArrowSpearStats[0] = 2;
                    poisonArrowSpearStats[1] = 20;
                    poisonArrowSpearStats[2] = 0.1f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    poisonArrowSpearStats[0] = 2;
                    poisonArrowSpearStats[1] = 20f;
                    poisonArrowSpearStats[2] = 0.1f;
                }
                break;
            case 3:
                if(unitCategory == UnitCategory.Archer) {
                    poisonArrowSpearStats[0] = 2;
                    poisonArrowSpearStats[1] = 30;
                    poisonArrowSpearStats[2] = 0.2f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    poisonArrowSpearStats[0] = 2;
                    poisonArrowSpearStats[1] = 30f;
                    poisonArrowSpearStats[2] = 0.2f;
                }
                break;
            case 4:
                if(unitCategory == UnitCategory.Archer) {
                    poisonArrowSpearStats[0] = 3;
                    poisonArrowSpearStats[1] = 40;
                    poisonArrowSpearStats[2] = 0.2f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    poisonArrowSpearStats[0] = 3;
                    poisonArrowSpearStats[1] = 40f;
                    poisonArrowSpearStats[2] = 0.2f;
                }
                break;
            case 5:
                if(unitCategory == UnitCategory.Archer) {
                    poisonArrowSpearStats[0] = 4;
                    poisonArrowSpearStats[1] = 60;
                    poisonArrowSpearStats[2] = 0.5f;
                }
                else if(unitCategory == UnitCategory.Spearman) {
                    poisonArrowSpearStats[0] = 4;
                    poisonArrowSpearStats[1] = 60f;
                    poisonArrowSpearStats[2] = 0.5f;
                }
                else if(unitCategory == UnitCategory.Monster) {
                    poisonArrowSpearStats[0] = 4;
                    poisonArrowSpearStats[1] = 70f;
                    poisonArrowSpearStats[2] = 0.8f;
                }
                break;  
            default:
                poisonArrowSpearStats[0] = 0;
                poisonArrowSpearStats[1] = 0f;
                poisonArrowSpearStats[2] = 0f;
                break;
        }       
    }

    /// <summary>
    /// Reads the ExplodingSpear level for every category, not only spearmen, so
    /// PlayerData.skillsLevel needs an entry at that index whatever the unit is.
    /// </summary>
    private void ExplodingSpearStats() {
        int skillLevel = PlayerData.skillsLevel[(int)SkillType.ExplodingSpear];
        // Index 0 rises from 120 to 230 and index 1 from 0.3 to 1 across levels 1 to 5; level 2,
        // for example, gives [150, 0.5]. Any other level gives zeros.
        switch(skillLevel) {
            case 1: // Range: 1,2 x vier Gegner töten 
                explodingSpearStats[0] = 120.0f;
                explodingSpearStats[1] = 0.3f;
                break;
            case 2: // Range: 1,5 x fünf Gegner töten
                explodingSpearStats[0] = 150.0f;
                explodingSpearStats[1] = 0.5f;
                break;
            case 3: // Range 1,8 x sechs Gegner töten
                explodingSpearStats[0] = 180.0f;
                explodingSpearStats[1] = 0.6f;
                break;
            case 4: // Range 2,1 x sieben Gegner töten
                explodingSpearStats[0] = 210.0f;
                explodingSpearStats[1] = 0.75f;
                break;
            case 5: // Range 2,3 x acht Gegner töten
                explodingSpearStats[0] = 230.0f;
                explodingSpearStats[1] = 1f;
                break;
            default:
                explodingSpearStats[0] = 0;
                explodingSpearStats[1] = 0f;
                break;
        }
    }
}
