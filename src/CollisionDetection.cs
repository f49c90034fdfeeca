using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}



	/// <summary>
	/// Unity calls this only if one of the two colliding objects has a Rigidbody.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		print ("Colliding");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
