/*
 * Start-screen buttons: "Start Game" loads MainMenu, and "Quit" exits the built application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScreen : MonoBehaviour
{

    public void LoadScene(string sceneLoad)
    {
        if (sceneLoad == "Start Game")
        {
            SceneManager.LoadScene("MainMenu");
        }
        if (sceneLoad == "Quit")
        {
            Application.Quit();
        }
    }
}
