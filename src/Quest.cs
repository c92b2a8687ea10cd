using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Clicking sets questActive1, and from then on Update enables quest1Ui every frame.
/// </summary>
public class Quest : MonoBehaviour
{
    bool questActive1 = false;
    bool questActive2 = false;
    bool questActive3 = false;
    bool questActive4 = false;
    public GameObject quest1Ui;

    public void onClick()
    {
        // Nothing in this class sets the flag back to false.
        questActive1 = true;
    }

    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(questActive1 == true)
        {
            quest1Ui.SetActive(true);
        }	
	}
}
