/*
 * Ends the level when the player's collider enters this trigger, but only while no Unity ad is
 * ready; it then hides the game buttons and runs GameplayScript's fail flow.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameOver : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Enables this object's BoxCollider at start so the trigger is live.
		gameObject.GetComponent<BoxCollider>().enabled=true;

	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.GetComponent<Collider> ().tag.Equals ("Player"))
		{
			if (!Advertisement.IsReady ()) {

				FindObjectOfType<GameplayScript> ().HideGameButtons ();

				FindObjectOfType<GameplayScript> ().GameFailForAdsCalling ();
			}
		}
	}
}
