using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the slot-2 damage and fireRate that ActiveWeapon copies while weapon2 is selected.
/// </summary>
public class Weapon2 : MonoBehaviour
{
    
    public int damage;
    public float fireRate;

    void Start()
    {

    }

    void Update()
    {

    }
}
