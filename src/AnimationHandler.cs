/*
 * Turns held UI buttons into crane motion and toggles two Animators. Each press handler sets a
 * flag and its release handler clears it; Update then rotates one CraneElements slot per set flag
 * at a fixed degrees-per-second rate. The up/down and bucket moves also clear their own flag once
 * localEulerAngles enters a stop window, so the part halts until pressed again. Bucket stops feed
 * the static PickSandScript state: a raise can show the sand, and the third counted drop shows the
 * truck and ends the game through GameplayScript.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour {

    /// <summary>
    /// Held still from Start until ContainerAnimBtnClicked enables it; the return path through anim
    /// disables it again.
    /// </summary>
    public Animator ContainerAnim;
    public GameObject containerbtn1,
                      containerbtn2;

    public Animator Rope;


    bool iscraneleft;
    bool iscraneright;

    bool isHookecraneleft;
    bool isHookecraneright;

    bool iscraneUP;
    bool iscraneDown;

    bool iscraneUP1;
    bool iscraneDown1;

    bool iscraneBucketUp;
    bool iscraneBucketDown;

    /// <summary>
    /// Indexed by fixed slot: 0 swings on local x, 1 and 2 are arm joints on z, 3 is the bucket on
    /// z and 4 is the hook on y.
    /// </summary>
    public GameObject[] CraneElements;
	// Use this for initialization
	void Start () {
        // Keeps the container animation from playing before the first button press.
        ContainerAnim.enabled = false;
	}

    // Update is called once per frame
    void Update()
    {
        if (iscraneleft)
        {
            // The whole vector is rewritten, so y and z are pinned to 90 on every frame while x
            // turns at 30 degrees per second.
            CraneElements[0].transform.localEulerAngles =
                new Vector3(CraneElements[0].transform.localEulerAngles.x + 30f * Time.deltaTime, 90, 90);
        }

        if(iscraneright)
        {
            CraneElements[0].transform.localEulerAngles =
                new Vector3(CraneElements[0].transform.localEulerAngles.x - 30f * Time.deltaTime, 90, 90);
        }

        if (isHookecraneleft)
        {
            // Only y turns here; x and z are forced to 0 on each frame the hook moves.
            CraneElements[4].transform.localEulerAngles =
                       new Vector3(0, CraneElements[4].transform.localEulerAngles.y + 30f * Time.deltaTime, 0);
        }

        if (isHookecraneright)
        {
            CraneElements[4].transform.localEulerAngles =
                       new Vector3(0, CraneElements[4].transform.localEulerAngles.y - 30f * Time.deltaTime, 0);
        }

        if (iscraneUP)
        {
            CraneElements[1].transform.localEulerAngles =
                new Vector3(0, 0, CraneElements[1].transform.localEulerAngles.z - 30f * Time.deltaTime); 

            // localEulerAngles reads back in 0 to 360, so raising from 20 wraps past 0 to about
            // 359.5; at 60 fps each step is 0.5 degrees, and the next reading near 359.0 lands in
            // the 350 to 359 window and clears the flag.
            if (CraneElements[1].transform.localEulerAngles.z >= 350f )
            {
               if (CraneElements[1].transform.localEulerAngles.z <= 359f)
                {
                    print("up =" + CraneElements[1].transform.localEulerAngles.z);
                    iscraneUP = false;
                }
            }


        }

        if (iscraneDown)
        {
           
            CraneElements[1].transform.localEulerAngles =
                new Vector3(0, 0, CraneElements[1].transform.localEulerAngles.z + 30f * Time.deltaTime); 
         
           // Lowering adds to z, so the arm stops once the reading reaches 50 to 60; started above
           // 60, for example at 70, it turns on through 360 and wraps round to 50.
           if (CraneElements[1].transform.localEulerAngles.z >= 50)
                {
                if (CraneElements[1].transform.localEulerAngles.z <= 60)
                {
                    print("down =" + CraneElements[1].transform.localEulerAngles.z);
               
                    iscraneDown = false;
                }
            }

        }


        if (iscraneUP1)
        {
            CraneElements[2].transform.localEulerAngles =
                new Vector3(0, 0, CraneElements[2].transform.localEulerAngles.z - 30f * Time.deltaTime);

            // Same wrap-around stop as slot 1, with the window shifted to 340 to 350 for this
            // joint.
            if (CraneElements[2].transform.localEulerAngles.z >= 340f)
            {
                if (CraneElements[2].transform.localEulerAngles.z <= 350f)
                {
                    print("up =" + CraneElements[2].transform.localEulerAngles.z);
                    iscraneUP1 = false;
                }
            }


        }


        if (iscraneDown1)
        {

            CraneElements[2].transform.localEulerAngles =
                new Vector3(0, 0, CraneElements[2].transform.localEulerAngles.z + 30f * Time.deltaTime);

            if (CraneElements[2].transform.localEulerAngles.z >= 50)
            {
                if (CraneElements[2].transform.localEulerAngles.z <= 60)
                {
                    print("down =" + CraneElements[2].transform.localEulerAngles.z);

                    iscraneDown1 = false;
                }
            }
        }

        if (iscraneBucketUp)
        {
            // The window is tested before this frame's step, so the bucket still takes one more
            // 60-degree-per-second step after the flag clears.
            if (CraneElements[3].transform.localEulerAngles.z >= 180)
            {
                if (CraneElements[3].transform.localEulerAngles.z <= 190)
                {
                    iscraneBucketUp = false;

                    // ispick and isdrop are static PickSandScript flags; the sand object is found
                    // by a scene search each time.
                    if (PickSandScript.ispick == true)
                    {
                        FindObjectOfType<PickSandScript>().sand.SetActive(true);
                    }
                }
            }

            CraneElements[3].transform.localEulerAngles =
                            new Vector3(0, 0, CraneElements[3].transform.localEulerAngles.z - 60f * Time.deltaTime);
        }


        if (iscraneBucketDown)
        {
            if (CraneElements[3].transform.localEulerAngles.z >= 280)
            {
                if (CraneElements[3].transform.localEulerAngles.z <= 290)
                {
                    iscraneBucketDown = false;

                    if (PickSandScript.isdrop == true)
                    {
                        FindObjectOfType<PickSandScript>().sand.SetActive(false);
                        // The equality test runs the completion branch when the count reaches
                        // exactly 3, not on later drops.
                        PickSandScript.countdrop++;
                        if (PickSandScript.countdrop == 3)
                        {
                            FindObjectOfType<PickSandScript>().sandTruck.SetActive(true);

                            FindObjectOfType<GameplayScript>().HideGameButtons();

                            FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
                        }
                    }

                }
            }

            CraneElements[3].transform.localEulerAngles =
                new Vector3(0, 0, CraneElements[3].transform.localEulerAngles.z + 60f * Time.deltaTime); 
        }

	}

    public void ContainerAnimBtnClicked()
    {
        // The button swap shows the return button while the animation plays.
        ContainerAnim.enabled = true;

        containerbtn1.SetActive(false);
        containerbtn2.SetActive(true);

    }

    public void ContainerAnimDisabledBtnClicked()
    {
        containerbtn1.SetActive(true);
        containerbtn2.SetActive(false);

        // isback starts the return; 1.5 seconds later anim flips the pair and disables the
        // Animator.
        ContainerAnim.SetBool("isback", true);
        ContainerAnim.SetBool("isback2", false);

        // Invoke finds the method by its name string, so renaming anim alone stops the return from
        // completing.
        Invoke("anim", 1.5f);

    }

    void anim()
    {
        ContainerAnim.SetBool("isback", false);
        ContainerAnim.SetBool("isback2", true);

        ContainerAnim.enabled = false;
    }

    public void RopeDownButtonClicked()
    {
        // This is the only handler that enables the Rope Animator; it sets isup true and isdown
        // false.
        Rope.enabled = true;

         Rope.SetBool("isdown",false);
         Rope.SetBool("isup", true); 

    }

    public void RopeupButtonClicked()
    {
        // Reverses the two bools without touching Rope.enabled, so it acts only once the Animator
        // is enabled.
        Rope.SetBool("isdown", true);
        Rope.SetBool("isup", false);
    }


    #region Crane movement
    /// <summary>
    /// Each Down/Up pair goes with a button press and release; releasing early stops a move before
    /// its stop window.
    /// </summary>
    public void CraneLeftBtnDown()
    {

        iscraneleft = true;
    }

    public void CraneLeftBtnUp()
    {

        iscraneleft = false;
    }

    public void CraneRightBtnDown()
    {
        iscraneright = true;
         
    }

    public void CraneRightBtnUp()
    {
        iscraneright = false;

    }
    #endregion

    #region Hooke Crane movement
    public void HookeCraneLeftBtnDown()
    {
        isHookecraneleft = true;
    }

    public void HookeCraneLeftBtnUp()
    {
        isHookecraneleft = false;
    }

    public void HookeCraneRightBtnDown()
    {
        isHookecraneright = true;
    }

    public void HookeCraneRightBtnUp()
    {
        isHookecraneright = false;
    }
    #endregion

    #region Crane UP Down movement

    public void  CraneUPBtnDown()
    {
        iscraneUP = true;
    }

    public void CraneUPBtnUp()
    {
        iscraneUP = false;
    }

    public void CraneDownBtnDown()
    {
        iscraneDown = true;
    }

    public void CraneDownBtnUp()
    {
        iscraneDown = false;
    }

    #endregion

    #region Crane UP1 Down1 movement

    public void CraneUP1BtnDown()
    {
        iscraneUP1 = true;
    }

    public void CraneUP1BtnUp()
    {
        iscraneUP1 = false;
    }

    public void CraneDown1BtnDown()
    {
        iscraneDown1 = true;
    }

    public void CraneDown1BtnUp()
    {
        iscraneDown1 = false;
    }

    #endregion


    #region Crane Bucket movement
    /// <summary>
    /// This pair drives iscraneBucketDown, the drop window, while the Bucket1 pair below drives
    /// iscraneBucketUp.
    /// </summary>
    public void CraneBucketBtnDown()
    {
        iscraneBucketDown = true;
    }

    public void CraneBucketBtnUp()
    {
        iscraneBucketDown = false;
    }

    public void CraneBucket1BtnDown()
    {
        iscraneBucketUp = true;
    }

    public void CraneBucket1BtnUp()
    {
        iscraneBucketUp = false;
    }
    #endregion
}
