using UnityEngine;

/// <summary>
/// Stats only. ActiveWeapon copies these each frame while weapon 3 is selected.
/// </summary>
public class Weapon3 : MonoBehaviour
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
