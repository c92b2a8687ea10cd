/*
 * Maps UI button labels to scene loads. Several labels share a scene, and a label that matches
 * none of the cases does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour
{
    public AudioSource audio;
    public GameObject townMusic;
    private Transform playerTrans;
    // Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();
        // Needs an object tagged "Player" in the scene when Start runs; otherwise reading
        // .transform throws.
        playerTrans = GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void LoadScene(string sceneLoad)
    {
        if (sceneLoad == "Main Menu")
        {
            SceneManager.LoadScene("MainMenu");
        }
        if (sceneLoad == "Quests")
        {
            SceneManager.LoadScene("Quests");
        }
        // "Leave City" and "Quest 1" both load the Desert scene.
        if (sceneLoad == "Leave City")
        {
            SceneManager.LoadScene("Desert");
        }
        if (sceneLoad == "Merchant")
        {
            SceneManager.LoadScene("Merchant");
        }
        if (sceneLoad == "Next Page")
        {
            SceneManager.LoadScene("MerchantTwo");
        }
        // Loads the same scene as "Merchant", returning from MerchantTwo.
        if (sceneLoad == "Previous Page")
        {
            SceneManager.LoadScene("Merchant");
        }
        if (sceneLoad == "Quest 1")
        {
            SceneManager.LoadScene("Desert");
        }
    }
}
