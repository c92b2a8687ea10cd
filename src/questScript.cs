using UnityEngine;

/// <summary>
/// Tracks a kill-count quest. When the quest is active and the count reaches requiredKills, it
/// shows the completion panel and pauses the game. It also switches ActiveWeapon to weapon 2. Space
/// hides the panel and resumes time.
/// </summary>
public class questScript : MonoBehaviour
{
    public GameObject questCompleted;
    public bool goblinQuestActive;
    bool goblinQuestCompleted;
    public int goblinsKilled;
    public int requiredKills;

    void Start ()
    {
        goblinsKilled = 0;
    }

    void Update ()
    {
		if(goblinQuestActive == true)
        {
            // Completion needs an exact match. With requiredKills 3, it triggers only on a frame
            // where goblinsKilled is 3.
            if (goblinsKilled == requiredKills)
            {
                questCompleted.SetActive(true);
                Time.timeScale = 0;
                // Clearing weapon1 is needed because ActiveWeapon picks the lowest-numbered true
                // flag.
                GetComponent<ActiveWeapon>().weapon1 = false;
                GetComponent<ActiveWeapon>().weapon2 = true;
                // Ends the quest, so the completion block cannot fire again on later frames.
                goblinQuestActive = false;
            }
        }

        if(Input.GetKeyDown(KeyCode.Return))
        {
            // Each Return press adds one kill.
            goblinsKilled += 1;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            questCompleted.SetActive(false);
            Time.timeScale = 1;
        }
    }
}
