/*
 * Fires Bullet prefab copies from this object toward the mouse cursor while the left button is
 * held. The rate is limited by ActiveWeapon's activeFireRate on the same GameObject.
 */
using UnityEngine;

public class Projectiles : MonoBehaviour
{
    public float bulletSpeed;

    public GameObject Bullet;
    /// <summary>
    /// Holds the earliest time the next shot is allowed, not the time of the last shot.
    /// </summary>
    private float lastFire;

    /// <summary>
    /// Returns the angle, in degrees, of the vector from b to a. For example, a=(1,1) and b=(0,0)
    /// gives 45.
    /// </summary>
    float AngleBetweenTwoPoints(Vector3 a, Vector3 b)
    {
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
    }

    void FixedUpdate()
    {
        if (Input.GetMouseButton(0) && Time.time >= lastFire)
        {
            Debug.Log(lastFire);

            Vector2 mouseScreenPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(mouseScreenPos);
            Debug.Log(mousePos);
            Vector2 bulletPos = new Vector2(transform.position.x, transform.position.y);
            Vector2 bulletDirection = mousePos - bulletPos;
            // A unit vector makes the bullet's speed equal bulletSpeed however far away the cursor
            // is.
            bulletDirection.Normalize();
            GameObject projectile = Instantiate(Bullet, bulletPos, Quaternion.identity);
            projectile.GetComponent<Rigidbody2D>().velocity = bulletDirection * bulletSpeed;
            // Each bullet is removed 0.5 seconds after it spawns.
            Destroy(projectile, .5f);
            // For example, a shot at Time.time 10.0 with activeFireRate 0.25 blocks further shots
            // until 10.25.
            lastFire = Time.time + GetComponent<ActiveWeapon>().activeFireRate;
            Debug.Log("fire rate: " + GetComponent<ActiveWeapon>().activeFireRate);


        }
    }
}
