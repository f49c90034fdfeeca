using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public void loadingscreen(){
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
		Application.LoadLevel("BusSelection");
	}

	// The vehicle screen loads the level itself after its ad.
	public void loadingscreen1(){
		GameObject.Find("Loading").GetComponent<Image>().enabled = true;
	}
}
