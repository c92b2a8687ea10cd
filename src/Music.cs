/*
 * Keeps one music object alive across scene loads as a singleton.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public AudioSource audio;
    private Transform playerTrans;

    // Use this for initialization
    void Start ()
    {
        audio = GetComponent<AudioSource>();
    }

    public static Music Instance { get { return instance; } }
    private static Music instance;

    private void Awake()
    {
        // A copy arriving with a later scene destroys itself, so the first instance keeps playing.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
}
