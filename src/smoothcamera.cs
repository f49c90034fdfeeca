/*
 * Each LateUpdate turns this object toward target, after other scripts have moved it that frame.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At CS")]

public class smoothcamera : MonoBehaviour {
    public Transform target;
	Color color;
    private Transform _myTransform;
    public float damping = 6.0f;
    public bool smooth = true;
 public float minDistance = 10;
	
	public String property=String.Empty;
	private float alpha=1;

    void Awake()
    {
        _myTransform = transform;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void LateUpdate()
    {
        // With no target, the rotation stays unchanged.
        if (target != null)
        {
            if (smooth)
            {
                Quaternion rotation = Quaternion.LookRotation(target.position - _myTransform.position);
                // Slerp moves a fraction damping times deltaTime of the way each frame: with
                // damping 6 at 60 fps, that is 0.1, so it eases in.
                _myTransform.rotation = Quaternion.Slerp(_myTransform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Snaps at once, pointing the local negative Z axis at the target.
                _myTransform.rotation = Quaternion.FromToRotation(-Vector3.forward, (target.position - _myTransform.position).normalized);

                float distance = Vector3.Distance(target.position, _myTransform.position);

                // Inside minDistance alpha eases toward 0, otherwise toward 1, at a rate of 2
                // times deltaTime per frame.
                if ((distance < minDistance))
                {
                    alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 2.0f);

					}
                else
                {
                    alpha = Mathf.Lerp(alpha, 1, Time.deltaTime * 2.0f);

					}
            }
        }
    }
}
