/*
 * Handles the sand delivery triggers. Each Sand1 hit reveals that object's mesh and the mesh of
 * FinalPos's first child, and on the tenth hit the sand truck and particles are hidden. A Sand2
 * hit starts the container animation and the particles, and while the sand flag is set, sandfill
 * grows upward over time.
 */
using UnityEngine;

public class DropSandScript : MonoBehaviour {

	public GameObject Truck2;
	public GameObject FinalPos;
	public GameObject Particle;
	public GameObject sandfill;
	public GameObject sandtruck;
	bool sand,ispark;
	public int counter;
	// Use this for initialization
	void Start () {
		counter = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		if (ispark)
		{
		}
		if (sand) 
		{
			// Grows the y scale by 0.25 per second, so 4 seconds add 1.
			sandfill.transform.localScale+= new Vector3(0,0.25f,0)*Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject.tag.Equals("Sand1"))
		{
			other.GetComponent<MeshRenderer> ().enabled = true;
			FinalPos.transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
			counter++;
			// An exact match, so only the tenth hit hides the truck; later hits just keep
			// counting.
			if (counter == 10)
			{
				FindObjectOfType<PickSandScript> ().sandTruck.SetActive (false);
				Particle.SetActive (false);
			}
		}
		if (other.gameObject.tag.Equals ("Park")) {
			ispark = true;
		} 


		if(other.gameObject.tag.Equals("Sand2"))
		{
			FindObjectOfType<AnimationHandler> ().ContainerAnim.enabled = true;
			Particle.SetActive (true);
		}

	}

	/// <summary>
	/// Resets the fill to its starting scale, hides the truck and particles, then has
	/// GameplayScript hide the controls and run its completion step.
	/// </summary>
	private void complete(){
		sand = false;
		sandfill.transform.localScale = new Vector3 (2, 1.5f, 2);
		sandtruck.SetActive (false);
		Particle.SetActive (false);
		FindObjectOfType<GameplayScript> ().HideGameButtons ();
		FindObjectOfType<GameplayScript> ().GameCompleteForAdsCalling ();
	}
}
