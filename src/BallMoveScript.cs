/*
 * Moves a ball while UI buttons are held: the handlers set flags, and each physics step pushes it
 * along world z by speed times Time.deltaTime and turns it 20 degrees per second about its own x
 * axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallMoveScript : MonoBehaviour {

    bool forward, right;

    public Rigidbody ball;
    public float speed;
	// Use this for initialization
	void Start () {
        forward = false;
        right = false;
	}

    void FixedUpdate()
    {
        if(forward)
        {
            Vector3 change = new Vector3(0.0f, 0.0f, Time.deltaTime);
            ball.AddForce(change * speed);
        }

        if(right)
        {
            ball.gameObject.transform.Rotate(Vector3.right * Time.deltaTime * 20.0f);
        }
    }

    public void forwardButtonDown()
    {
        forward = true;
    }

    public void forwardButtonUp()
    {
        forward = false;
    }

    public void rightButtonDown()
    {
        right = true;
    }

    public void rightButtonUp()
    {
        right = false;
    }
}
