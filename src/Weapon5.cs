using UnityEngine;

/// <summary>
/// Stats only. ActiveWeapon copies these each frame while weapon 5 is selected.
/// </summary>
public class Weapon5 : MonoBehaviour
{
    public int damage;
    public float fireRate;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
