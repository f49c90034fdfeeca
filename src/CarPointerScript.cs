/*
 * Keeps this pointer over the chosen car. SelectedBus (default 1) picks a child of the Cars object
 * as a 1-based index, so bus 2 is child 1.
 */
using UnityEngine;

public class CarPointerScript : MonoBehaviour {

	private GameObject CarsParent;
	private GameObject SelectedCar;

	void Start () {
		CarsParent = GameObject.Find ("Cars");
		int selectedCarNum = PlayerPrefs.GetInt ("SelectedBus" , 1);
		selectedCarNum--;
		SelectedCar = CarsParent.transform.GetChild (selectedCarNum).gameObject;
	}
	void Update () {
		// Follows the car's x and z but keeps its own height, and takes only the car's yaw, with a
		// fixed 90 degree roll.
		this.transform.position = new Vector3 (SelectedCar.transform.position.x, this.transform.position.y, SelectedCar.transform.position.z);
		this.transform.eulerAngles = new Vector3 (this.transform.eulerAngles.x, SelectedCar.transform.eulerAngles.y, 90.0f);
	}
}
