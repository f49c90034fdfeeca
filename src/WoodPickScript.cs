/*
 * Carries wood: touching a Wood-tagged piece parents it here and untags all wood so nothing else
 * gets picked up, and a WoodDrop trigger releases it.
 */
using UnityEngine;

public class WoodPickScript : MonoBehaviour {

	 int counter;
	GameObject[] Wood;

	// Use this for initialization
	void Start () {
		// Cached once, so only objects tagged Wood at Start are later untagged and retagged.
		Wood = GameObject.FindGameObjectsWithTag ("Wood");

	}
	
	// Update is called once per frame
	void Update () {
	
	}




	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals ("Wood")) {
			other.transform.parent=gameObject.transform;
			foreach(GameObject piece in Wood){
				piece.tag = "Untagged";
			}


		}

		if (other.gameObject.tag.Equals ("WoodDrop")) {
			// Requires the carried piece to be child 0; physics is switched back on so it falls
			// when unparented.
			gameObject.transform.GetChild (0).gameObject.GetComponent<Rigidbody>().useGravity=true;
			gameObject.transform.GetChild (0).gameObject.GetComponent<Rigidbody>().isKinematic=false;

			foreach(GameObject piece in Wood){
				piece.tag = "Wood";
			}
            gameObject.transform.GetChild(0).transform.parent = null;
			counter++;

			// Exact equality, so completion fires on the third drop only, not on later drops.
			if(counter==3){
                FindObjectOfType<GameplayScript>().HideGameButtons();
                FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
			}
		}
	}
}
