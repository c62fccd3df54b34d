/*
 * Sets up the spikes skill object and tracks its health. At start the object is switched off
 * unless the player owns the skill, and its damage and HP are taken from the skill level. Each
 * frame it checks the shared HP and removes itself once that reaches zero.
 */
using UnityEngine;

public class SpikesSkill : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can read the damage and lower the HP through SpikesHP without a
    /// reference to this object.
    /// </summary>
    public static float spikesDMG;
    private static float spikesHP;
    public static bool spikesAreDestroyed;
    
    //Klasa odpowiedzialna za skille gracza.
    private PlayerSkills playerSkills;

    public static float SpikesHP
    {
        get { return spikesHP; }
        set { spikesHP = value; }
    }

	void Start ()
    {
        playerSkills = new PlayerSkills();

        //Jeśli nie mamy skilla to deaktywuj kolce.
        if (!playerSkills.DoIHaveThisSkill((int)SkillType.Spikes))
            gameObject.SetActive(false);

        SetSpikesStats();
	}
    /// <summary>
    /// Ustawia status kolców w zależności od posiadanego poziomu skilla.
    /// </summary>
    private void SetSpikesStats()
    {
        // Levels 1 to 5 give damage equal to the level and ten times that in HP, e.g. level 3
        // gives 3 and 30; any other level leaves both static values as they were.
        switch (PlayerData.skillsLevel[(int)SkillType.Spikes])
        {
            case 1: 
                {
                    spikesDMG = 1;
                    spikesHP = 10;
                    break;
                }
            case 2: 
                {
                    spikesDMG = 2;
                    spikesHP = 20;
                    break;
                }
            case 3: 
                {
                    spikesDMG = 3;
                    spikesHP = 30;
                    break;
                }
            case 4: 
                {
                    spikesDMG = 4;
                    spikesHP = 40;
                    break;
                }
            case 5: 
                {
                    spikesDMG = 5;
                    spikesHP = 50;
                    break;
                }
        }
    }

	void Update () 
    {
        // Destruction also sets the static spikesAreDestroyed flag, which keeps that value after
        // the object is gone.
        if (spikesHP <= 0)
        {
            DestroySpikes();
        }
	}
    /// <summary>
    /// Niszczy kolce, gdy skończy się im HP.
    /// </summary>
    private void DestroySpikes()
    {
        spikesAreDestroyed = true;
        Destroy(gameObject);
    }
}
