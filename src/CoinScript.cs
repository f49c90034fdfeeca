using UnityEngine;
using UnityEngine.UI;

public class CoinScript : MonoBehaviour {
	public Text coinstext;
	private static int coinscore= 0;
	// Static, so every coin adds to one total; reset on each scene load.
	void Start(){
		coinscore = 0;
	}
	void OnTriggerEnter(Collider other){

		if (other.tag.Equals ("Player"))
		{
			coinscore += 500;
			coinstext.text = coinscore.ToString ();
			print (coinscore);
			// Hiding the coin stops it from triggering again while inactive.
			this.gameObject.SetActive(false);

		}
	}
}
