using UnityEngine;

public class EnableTrafficColliders : MonoBehaviour {

	public BoxCollider[] trafficCars;

	// Use this for initialization
	void Start () {
		// Traffic box colliders switch on one second after start. A null entry in trafficCars
		// would throw.
		Invoke ("EnableBoxCollidersOfTrafficCars", 1);
	}

	void EnableBoxCollidersOfTrafficCars() {

		foreach (BoxCollider box in trafficCars) {

			box.enabled = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
