/*
 * Shows lock state and active-weapon labels for five weapon slots, and publishes the selected
 * weapon's stats for other scripts. Each frame, Update rewrites the Locked/Unlocked texts from the
 * unlock flags. It then picks the first true flag from weapon1 through weapon5 and copies that
 * slot's damage and fireRate from the WeaponN component on this same GameObject into
 * activeWeaponDamage and activeFireRate. Projectiles reads activeFireRate for its cooldown, and
 * questScript switches the selection by setting the weapon flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActiveWeapon : MonoBehaviour
{
    /// <summary>
    /// Selection flags. More than one may be true; the lowest-numbered true flag wins, so switching
    /// weapons means clearing the current flag as well as setting the new one.
    /// </summary>
    public bool weapon1 = true;
    public bool weapon2;
    public bool weapon3;
    public bool weapon4;
    public bool weapon5;

    /// <summary>
    /// Only drive the Locked/Unlocked labels in the shown code; they do not gate which weapon can
    /// be selected.
    /// </summary>
    public bool weapon1Unlocked = true;
    public bool weapon2Unlocked;
    public bool weapon3Unlocked;
    public bool weapon4Unlocked;
    public bool weapon5Unlocked;

    /// <summary>
    /// All fifteen Text references are written every frame, so each must be assigned in the
    /// inspector.
    /// </summary>
    public Text weapon1Unlock;
    public Text weapon1Lock;
    public Text weapon1Active;

    public Text weapon2Unlock;
    public Text weapon2Lock;
    public Text weapon2Active;

    public Text weapon3Unlock;
    public Text weapon3Lock;
    public Text weapon3Active;


    public Text weapon4Unlock;
    public Text weapon4Lock;
    public Text weapon4Active;

    public Text weapon5Unlock;
    public Text weapon5Lock;
    public Text weapon5Active;

    /// <summary>
    /// Copied from the selected WeaponN component on every frame, so inspector edits to that
    /// component show up here on the next frame.
    /// </summary>
    public int activeWeaponDamage;
    public float activeFireRate;

    void Start ()
    {
        


    }

    void Update ()
    {
        // Exactly one of each Unlock/Lock pair holds text, and the other is set to the empty
        // string.
        if (weapon1Unlocked == true)
        {
            weapon1Unlock.text = "Unlocked";
            weapon1Lock.text = "";
        }

        else if (weapon1Unlocked == false)
        {
            weapon1Unlock.text = "";
            weapon1Lock.text = "Locked";
        }

        if (weapon2Unlocked == true)
        {
            weapon2Unlock.text = "Unlocked";
            weapon2Lock.text = "";
        }

        else if (weapon2Unlocked == false)
        {
            weapon2Unlock.text = "";
            weapon2Lock.text = "Locked";
        }
        

        if (weapon3Unlocked == true)
        {
            weapon3Unlock.text = "Unlocked";
            weapon3Lock.text = "";
        }

        else if (weapon3Unlocked == false)
        {
            weapon3Unlock.text = "";
            weapon3Lock.text = "Locked";
        }


        if (weapon4Unlocked == true)
        {
            weapon4Unlock.text = "Unlocked";
            weapon4Lock.text = "";
        }

        else if (weapon4Unlocked == false)
        {
            weapon4Unlock.text = "";
            weapon4Lock.text = "Locked";
        }


        if (weapon5Unlocked == true)
        {
            weapon5Unlock.text = "Unlocked";
            weapon5Lock.text = "";
        }

        else if (weapon5Unlocked == false)
        {
            weapon5Unlock.text = "";
            weapon5Lock.text = "Locked";
        }



        // The else-if chain gives priority by slot number. For example, with weapon1 and weapon2
        // both true, Weapon1's damage and fireRate are used and weapon2 is ignored.
        if (weapon1 == true)
        {
            // Needs a Weapon1 component on this GameObject; the same holds for each slot's branch.
            activeWeaponDamage = GetComponent<Weapon1>().damage;
            activeFireRate = GetComponent<Weapon1>().fireRate;
            // The selected slot's label reads "Active" and every other label is reset to its slot
            // name, so only one label ever says "Active".
            weapon1Active.text = "Active";
            weapon2Active.text = "Weapon 2";
            weapon3Active.text = "Weapon 3";
            weapon4Active.text = "Weapon 4";
            weapon5Active.text = "Weapon 5";
        }

        else if (weapon2 == true)
        {
            activeWeaponDamage = GetComponent<Weapon2>().damage;
            activeFireRate = GetComponent<Weapon2>().fireRate;
            weapon1Active.text = "Weapon 1";
            weapon2Active.text = "Active";
            weapon3Active.text = "Weapon 3";
            weapon4Active.text = "Weapon 4";
            weapon5Active.text = "Weapon 5";
        }

        else if (weapon3 == true)
        {
            activeWeaponDamage = GetComponent<Weapon3>().damage;
            activeFireRate = GetComponent<Weapon3>().fireRate;
            weapon1Active.text = "Weapon 1";
            weapon2Active.text = "Weapon 2";
            weapon3Active.text = "Active";
            weapon4Active.text = "Weapon 4";
            weapon5Active.text = "Weapon 5";
        }

        else if (weapon4 == true)
        {
            activeWeaponDamage = GetComponent<Weapon4>().damage;
            activeFireRate = GetComponent<Weapon4>().fireRate;
            weapon1Active.text = "Weapon 1";
            weapon2Active.text = "Weapon 2";
            weapon3Active.text = "Weapon 3";
            weapon4Active.text = "Active";
            weapon5Active.text = "Weapon 5";
        }

        else if (weapon5 == true)
        {
            activeWeaponDamage = GetComponent<Weapon5>().damage;
            activeFireRate = GetComponent<Weapon5>().fireRate;
            weapon1Active.text = "Weapon 1";
            weapon2Active.text = "Weapon 2";
            weapon3Active.text = "Weapon 3";
            weapon4Active.text = "Weapon 4";
            weapon5Active.text = "Active";
        }

        else if (weapon1 == false && weapon2 == false && weapon3 == false && weapon4 == false && weapon5 == false)
        {
            weapon1 = true;
        }

        
    }
}
