/*
 * Rotates four menu images: playAnimation runs at once from Start and then every 6 s, hiding all
 * four images and showing the one currentImg points at.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {

    public GameObject img1, img2, img3,img4;
    int currentImg;

	// Use this for initialization
	void Start () {
        // Resets timeScale, which pausebuttonclicked leaves at 0; without this, InvokeRepeating
        // below would not advance because it runs on scaled time.
        Time.timeScale = 1;
        currentImg = 1;
        InvokeRepeating("playAnimation", 0, 6);
	}

    void playAnimation()
    {
        HideAll();
        if (currentImg == 1)
        {
            img1.SetActive(true);
        }
        else if (currentImg == 2)
        {
            img2.SetActive(true);
        }
        else if (currentImg == 3)
        {
            img3.SetActive(true);
        }
        else if (currentImg == 4)
        {
            img4.SetActive(true);
        }
        // currentImg cycles 1, 2, 3, 4 and wraps back to 1, so each image stays up for 6 s in
        // turn.
        currentImg++;
        if (currentImg > 4)
        {
            currentImg = 1;
        }
    }

    void HideAll()
    {
        img1.SetActive(false);
        img2.SetActive(false);
        img3.SetActive(false);
        img4.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
