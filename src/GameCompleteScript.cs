/*
 * Handles the level-complete buttons, restoring a time scale of 1 before leaving the scene.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour {

	// Use this for initialization
	public static int currentLevel;
	void Start () {
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
	}

	public GameObject[] stars;

	public void NextButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		Time.timeScale = 1;

		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");

		// Any stored level below 10 loads the scene Level2; 10 or above goes to the main menu.
		if (currentLevel < 10) {
			Application.LoadLevel ("Level2");
		} else {
			Application.LoadLevel ("MainMenu 1");
		}
	}

	public void HomeButtonClicked(){

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		Time.timeScale = 1;
		// Sets the main flag to 1 before loading the menu scene.
		PlayerPrefs.SetInt ("main", 1);

		Application.LoadLevel ("MainMenu 1");

	}
}
