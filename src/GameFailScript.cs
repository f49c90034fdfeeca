/*
 * Handles the level-failed buttons: restart reloads the current scene and home loads the main
 * menu, and both set the time scale back to 1 first.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour {
	public Transform cars;
	// Use this for initialization
	void Start () {
		
	}
	

	public void RestartButtonClicked(){

		Time.timeScale = 1;

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Reloads by the loaded scene's index, so a restart returns to the same level from its
		// beginning.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void HomeButtonClicked(){

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		Time.timeScale = 1;
		PlayerPrefs.SetInt ("main", 1);

		Application.LoadLevel ("MainMenu 1");

	}
}
