/*
 * Places the main camera at the position of the Ball object's first child when the scene starts,
 * and records whether a left control is held: LeftDown sets isLeft and LeftUp clears it.
 */
using UnityEngine;

public class CamTransformScript : MonoBehaviour {

	private Transform camPos;
	private bool isLeft;

	public GameObject Ball;
	int turnFactor = 10;
	// Use this for initialization
	void Start () {
		isLeft = false;
		print ("hh");
		camPos = Camera.main.transform;
		camPos.position = Ball.transform.GetChild (0).transform.position;
		print ("Ball " + Ball.transform.GetChild (0).transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void LeftDown(){
		isLeft = true;
		print (isLeft);
	}

	public void LeftUp(){
		isLeft = false;
		print (isLeft);
	}
}
