/*
 * Blinks two lens flares in turn. blueLight flashes car1BL twice and pauses, then starts redLight,
 * which does the same with car1RL and starts blueLight again. Each half takes 0.5 s, so a full
 * cycle takes 1 s and repeats while the object is active.
 */
using UnityEngine;
using System.Collections;

public class LensFlayerHandlerScript : MonoBehaviour {

    public LensFlare car1BL,car1RL;

	// Use this for initialization
	void Start () {
        StartCoroutine(blueLight());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator blueLight()
    {
        car1BL.enabled = true;
        yield return new WaitForSeconds(0.1f);

        car1BL.enabled = false;
        yield return new WaitForSeconds(0.1f);

        car1BL.enabled = true;
        yield return new WaitForSeconds(0.1f);

        car1BL.enabled = false;

        yield return new WaitForSeconds(0.2f);

        // Each coroutine starts the other just before it ends, so only one of them runs at a time.
        StartCoroutine(redLight());
    }

    IEnumerator redLight()
    {
        car1RL.enabled = true;
        yield return new WaitForSeconds(0.1f);

        car1RL.enabled = false;
        yield return new WaitForSeconds(0.1f);

        car1RL.enabled = true;
        yield return new WaitForSeconds(0.1f);

        car1RL.enabled = false;

        yield return new WaitForSeconds(0.2f);
        StartCoroutine(blueLight());
    }
}
