using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the slot-1 damage and fireRate that ActiveWeapon copies while weapon1 is selected.
/// </summary>
public class Weapon1 : MonoBehaviour
{
    public int damage;
    public float fireRate;

    void Start ()
    {
        
    }

    void Update ()
    {
  
    }
}
