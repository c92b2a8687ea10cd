using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Entering this trigger as the Player loads MainMenu and clears the desert flag on this object's
/// PlayerThirst component.
/// </summary>
public class returnToTown : MonoBehaviour
{
    void Update()
    {
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The scene change takes effect after this frame, so the next line still runs.
            SceneManager.LoadScene("MainMenu");
            GetComponent<PlayerThirst>().desert = false;
        }
    }
}
