/*
 * Counts each Player-tagged collider entering this trigger in FinalPositionScript.PassengerCount.
 */
using UnityEngine;

public class PassengerScript : MonoBehaviour {
	void OnTriggerEnter(Collider other){

		if (other.tag.Equals ("Player"))
		{
			FinalPositionScript.PassengerCount++;
		}
	}
}
