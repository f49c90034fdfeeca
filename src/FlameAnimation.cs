/*
 * Plays a looping flame flicker on an Image: four sprites are shown 0.03 seconds each, then the
 * image is hidden for 0.03 seconds, giving a 0.15 second cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlameAnimation : MonoBehaviour {

	public Sprite flame1,flame2,flame3,flame4;
	public Image Flame;
	float time;
	// Use this for initialization
	void Start () {
		time =0.03f;
		StartCoroutine (Flaming ());
	}

	IEnumerator Flaming()
	{
		yield return new WaitForSeconds (time);
		Flame.enabled = true;
		Flame.sprite = flame1;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame2;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame3;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame4;
		yield return new WaitForSeconds (time);
		Flame.enabled = false;
		// Starts a fresh run of the coroutine rather than looping inside it, so the cycle repeats
		// while the object stays active.
		StartCoroutine(Flaming());
	}
	// Update is called once per frame
	void Update () {
	}
}
