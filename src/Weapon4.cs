using UnityEngine;

/// <summary>
/// Stats only. ActiveWeapon copies these each frame while weapon 4 is selected.
/// </summary>
public class Weapon4 : MonoBehaviour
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
