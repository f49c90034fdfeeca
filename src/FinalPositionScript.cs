/*
 * Runs the parking spot at the end of a level. While the player stays in the trigger, a fill image
 * rises for about a second; once it is full, each bus in Buses is snapped to this spot and made
 * kinematic, the camera switches to the parking view, and 1.5 seconds later the passengers start
 * walking. When the shared PassengerCount reaches 1, the game-complete screen is requested once.
 * Leaving the trigger before the fill completes resets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPositionScript : MonoBehaviour {

	private bool isInParkingPosition;
	private bool isReadyTostartParking;
	public Image parkingImage;
	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject[] Buses;
	/// <summary>
	/// Static count shared with other scripts, set back to 0 in Start.
	/// </summary>
	public static int PassengerCount;
	private bool isPassengerIsInTheBus;
	public GameObject Characters;


	// Use this for initialization
	void Start () {

		GameObject carParent = GameObject.Find ("Cars");
		// Fills the first four Buses slots from the first four children of Cars, so the array
		// needs at least four entries.
		for (int i = 0; i < 4 ; i++) {
			Buses [i] = carParent.transform.GetChild (i).gameObject;
		}
		
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
	}

	// Update is called once per frame
	void Update () {

		// fillAmount grows by deltaTime and reaches 1 after about one second;
		// isReadyTostartParking makes ActivateParking run only once.
		if (isInParkingPosition && parkingImage.fillAmount < 1 && !isReadyTostartParking) {

			parkingImage.fillAmount += Time.deltaTime;

		} else if (isInParkingPosition && !isReadyTostartParking) {
			
			ActivateParking ();


		}

		// isPassengerIsInTheBus stops the complete screen from being requested again on later
		// frames.
		if (PassengerCount == 1 && !isPassengerIsInTheBus) {

			DriveBusAgain ();

		}
	}

	void DriveBusAgain() {

		isPassengerIsInTheBus = true;
			
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}
		
	void ActivateParking() {

		parkingImage.fillAmount = 0;
		isReadyTostartParking = true;

		foreach (GameObject car in Buses) {
			
			// Keeps each bus's own height and aligns only its x and z to this spot.
			car.transform.position = new Vector3 (this.transform.position.x , car.transform.position.y , this.transform.position.z);
			car.transform.rotation = this.transform.rotation;
			car.GetComponent<Rigidbody> ().isKinematic = true;
		}

		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);
		this.transform.Find ("arrow").gameObject.SetActive (false);
		this.transform.GetChild (0).gameObject.SetActive (false);
		Invoke ("DoorOpenButtonClicked", 1.5f);
	}

	public void DoorOpenButtonClicked(){
		Characters.SetActive (true);
		// Enables the Characters field, but moves and animates the first child of the Characters
		// object found under this transform.
		GameObject chara = this.transform.Find ("Characters").gameObject;
		chara.transform.GetChild (0).GetComponent<SWS.splineMove> ().enabled = true;
		chara.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
	}

	void OnTriggerEnter(Collider other){

		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {
			
			isInParkingPosition = true;
			parkingImage.gameObject.SetActive (true);

		} 

	}

	void OnTriggerExit(Collider other){

		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {

			isInParkingPosition = false;
			// Clearing the fill means that re-entering starts the one-second wait from zero.
			parkingImage.fillAmount = 0;
			parkingImage.gameObject.SetActive (false);

		} 

	}
}
