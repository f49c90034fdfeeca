/*
 * Stores the chosen level as CurrentLevel, shows the loading image and loads the environment
 * selection scene; Back returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour {

	
	void Start () {
		
		Time.timeScale = 1;
		
	}
	
	public void LevelButtonClicked(int level)
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		// Stores one more than the argument, so a button passing 0 saves 1.
		PlayerPrefs.SetInt("CurrentLevel", (level+1));
		
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("Environment Selection");
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void BackButtonClicked(){
		
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
		
	}
}
