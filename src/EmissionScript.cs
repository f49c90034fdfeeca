using UnityEngine;

public class EmissionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		colorVal = 0;
	}

	public Material BallMat;
	private float colorVal;

	void ChangeColor(){
		BallMat.SetColor ("_EmissionColor", Color.yellow );

	}
	// Update is called once per frame
	void Update () {
		// Renderer.material gives this renderer its own material instance, so the yellow emission
		// affects only this object.
		Renderer rend =GetComponent<Renderer>();
		BallMat=rend.material;
		colorVal = Mathf.PingPong (Time.time,1);
		ChangeColor ();
	
	}
}
