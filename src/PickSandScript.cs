/*
 * Tracks the bucket's last trigger in static flags. Sand sets ispick and SandDrop sets isdrop,
 * each clearing the other; Start resets both and countdrop.
 */
using UnityEngine;

public class PickSandScript : MonoBehaviour {

	public static bool ispick, isdrop;
	public static int countdrop;
	public GameObject sand, sandTruck;

	// Use this for initialization
	void Start () {
		ispick = false;
		isdrop = false;
		countdrop = 0;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals ("Sand")) {
			ispick = true;
			isdrop = false;
		}

		if (other.gameObject.tag.Equals ("SandDrop")) {
			isdrop = true;
			ispick = false;
		}
	}
}
