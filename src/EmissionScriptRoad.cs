/*
 * Flashes a material's emission between yellow and magenta. A self-restarting coroutine flips the
 * target color each second, and Update eases the current color toward that target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EmissionScriptRoad : MonoBehaviour {

	public Material BallMat;
	private Color roadcolor;
	int counter;
	Color targetcolor;
	// Use this for initialization
	void Start () {
		targetcolor =Color.yellow;
		counter=0;
		StartCoroutine (changecolor ());
	}

	IEnumerator changecolor()
	{
		yield return new WaitForSeconds (1);
		counter++;
		// The first tick makes counter 1 and picks yellow; each later tick alternates.
		if (counter % 2 == 0)
		{
			
			targetcolor = Color.magenta;
		} else {
			targetcolor = Color.yellow;
		} 

		StartCoroutine (changecolor ());
	}
	
	// Update is called once per frame
	void Update () {
		roadcolor = Color.Lerp (roadcolor, targetcolor, Time.deltaTime);
		// Lerping by deltaTime closes only part of the gap each frame, and the emission is doubled
		// to brighten it.
		BallMat.SetColor ("_EmissionColor", roadcolor * 2 );
	}
}
