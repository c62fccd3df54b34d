using UnityEngine;

/// <summary>
/// Skrypt przypisany do: Shot
/// </summary>
public class ShotScript : MonoBehaviour {

    //Kąt nad jakim mierzymy nasz łuk.
    public int minAngle = -80;
    public int maxAngle = 40;
    /// <summary>
    /// Obrażenia jednostki gracza
    /// </summary>
    public int damage;
    /// <summary>
    /// True jeśli pocisk trafił w przeciwnika.
    /// </summary>
    public bool isHit;

    /// <summary>
    /// Skrypt obsługujący bronie.
    /// </summary>
    private WeaponScript weapon;
    private bool mouseIsOnMenuLabel;

    private void Start()
    {
        // These static limits are shared by every ArrowRotator, so the last shot to start sets
        // them for all.
        ArrowRotator.maxAngle = maxAngle;
        ArrowRotator.minAngle = minAngle;

        // Damage is added to the Inspector value, so a base damage set there is kept and the unit
        // bonus stacks on top.
        SetUnitDamage();

        //Odtworzenie dźwięku wystrzału.
        if (audio != null)
            audio.Play();

        mouseIsOnMenuLabel = false;

        //W trybie EndlessMode4 zmniejsz strzałę.
        if (Application.loadedLevelName == "EndlessMode4")
        {
            // GetComponentInParent also searches this object first, so this scales the shot's own
            // transform, not the parent's.
            gameObject.GetComponentInParent<Transform>().localScale = new Vector3(0.2f, 0.2f, 1);
        }
    }
	void Update () 
    {
	    // Only the press frame counts; holding the button does not fire again.
	    bool fire = Input.GetButtonDown("Fire1");

        // Jeśli utworzony pocisk ma rodzica, to szukaj broni.
        if (transform.parent != null)
            if (transform.parent.name != "RainOfArrows(Clone)")
                weapon = GameObject.Find("Shot").GetComponent<WeaponScript>();

        //Jeśli strzelamy i namierzamy prawidłowo i nie jest skończona gra i jest załadowana bron.
        if (fire && !AimsTooLowOrTooHigh() && !EndlessMode.endlessSummary && weapon != null && !mouseIsOnMenuLabel) 
        {
            // A shot parented under RainOfArrows(Clone) never looks up a weapon, so it cannot fire
            // a follow-up attack.
            weapon.Attack(false);
        }
	}

    /// <summary>
    /// True jeśli gracz namierza na zbyt wysoko lub zbyt nisko.
    /// </summary>
    private bool AimsTooLowOrTooHigh()
    {
        Vector3 mousePosition = Input.mousePosition;
        // A z of 10 gives ScreenToWorldPoint a depth in front of the camera; at 0 every point maps
        // onto the camera position.
        mousePosition.z = 10f;
        Vector3 objectPos = Camera.main.ScreenToWorldPoint(mousePosition);
        objectPos.x = objectPos.x - transform.position.x;
        objectPos.y = objectPos.y - transform.position.y;

        // Atan2 returns -180 to 180 degrees, e.g. a cursor straight up gives 90, which is above
        // the default 40 and blocks the shot.
        float angle = Mathf.Atan2(objectPos.y, objectPos.x) * Mathf.Rad2Deg;

        // Both limits are exclusive, so aiming exactly at minAngle or maxAngle counts as out of
        // range.
        if (angle > minAngle && angle < maxAngle)
            return false;

        return true;
    }

    public void MouseOverButton()
    {
        mouseIsOnMenuLabel = true;
    }

    public void MouseLeaveButton()
    {
        mouseIsOnMenuLabel = false;
    }

    /// <summary>
    /// Ustawia odpowiednie obrażenia zwykłego pocisku jednostki gracza.
    /// </summary>
    private void SetUnitDamage()
    {
        switch (PlayerData.myActualUnit)
        {
            case UnitType.ArmourdeArcher: 
                {
                    damage += 1;
                    // Each unit type reads its own slot of unitsLevel, and level 2
                    // or higher adds 2, e.g. a levelled GoldenArcher gets 5 + 2 = 7.
                    if (PlayerData.unitsLevel[(int)UnitType.ArmourdeArcher] > 1)
                        damage += 2;
                    break;
                }
            case UnitType.FrostArcher:
                {
                    damage += 3;
                    if (PlayerData.unitsLevel[(int)UnitType.FrostArcher] > 1)
                        damage += 2;
                    break;
                }
            case UnitType.Spearman:
                {
                    damage += 3;
                    if (PlayerData.unitsLevel[(int)UnitType.Spearman] > 1)
                        damage += 2;
                    break;
                }
            case UnitType.GoldenArcher:
                {
                    damage += 5;
                    if (PlayerData.unitsLevel[(int)UnitType.GoldenArcher] > 1)
                        damage += 2;
                    break;
                }
            case UnitType.BlackSpearman:
                {
                    damage += 7;
                    if (PlayerData.unitsLevel[(int)UnitType.BlackSpearman] > 1)
                        damage += 2;
                    break;
                }
        }
    }
}
