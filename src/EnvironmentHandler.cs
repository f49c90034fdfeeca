using UnityEngine;

public class EnvironmentHandler : MonoBehaviour {

	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void BackButtonClicked(){

		Application.LoadLevel ("MainMenu");

	
	}

	public void EnvironmentButtonClicked(int index){

		// Stored in a static field so the index survives loading the BusSelection scene.
		GameConstants.enviormentNo = index;

		Application.LoadLevel ("BusSelection");
	}

}
