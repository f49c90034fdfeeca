/*
 * Ends the level once the Player-tagged collider enters this trigger, hiding the game buttons and
 * reporting completion to GameplayScript after a 0.1 s delay.
 */
using UnityEngine;

public class StuntFinalPosition : MonoBehaviour {
    /// <summary>
    /// Static, so every instance shares it; Start resets it so a reloaded scene can finish again.
    /// </summary>
    public static bool isOver = false;
    public GameObject notenoughpoints;
    private string player = "Player";
    // Use this for initialization
    void Start () {
        isOver = false;
        notenoughpoints = GameObject.Find("NotEnoughPoints");
    }
	void OnTriggerEnter(Collider other)
    {
    if(other.gameObject.CompareTag(player)&&!isOver)
        {
            // Set now, so further entries within the 0.1 s delay don't queue it again.
            isOver = true;
            // Invoke looks the method up by its name string, so renaming gamecomplete breaks this
            // call.
            Invoke("gamecomplete", 0.1f);
        }
    }

	void gamecomplete()
    {
        FindObjectOfType<GameplayScript>().HideGameButtons();
        FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
        isOver = true;
    }

	void disabletext()
    {
		notenoughpoints.SetActive(false);
        FindObjectOfType<GameplayScript>().HideGameButtons();
        FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
    }
}
