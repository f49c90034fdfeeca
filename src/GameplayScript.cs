/*
 * Runs one level of the driving game. Start reads the saved level index and the chosen vehicle
 * from PlayerPrefs, points the camera and input at that vehicle, and sets the level's spawn point
 * and time limit. Update counts the time down once playbuttonclicked sets isGameStarted, and calls
 * ShowGameOver when the time runs out. A win goes through GameCompleteForAdsCalling or through the
 * mixer steps (sandbtn, waterbtn, mixturebtn), which stage an ad, a wait image and then
 * ShowGameComplete. ShowGameComplete advances CurrentLevel and raises totalLevels, the unlock
 * count that LevelSelectionScript reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

    public GameObject vehiclespos;

    public GameObject[] GameButtons;
	/// <summary>
	/// These are static, so they keep their values across scene loads; Start resets both to false
	/// each time the level scene starts.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGameComplete;

    public GameObject TruckBtns,CraneBtns,MixerBtns,HookeCraneBtns;

    public GameObject BtnOn, BtnOFF;

    public GameObject[] Levels;
    public Vector3[] positions, vehiclerotation;
    public EVP.VehicleController vehiclecontroller;

	public Text TimeText;
	public float LevelTime;
	/// <summary>
	/// Seconds left in the level; it is set from LevelTime at the end of Start and lowered in
	/// Update.
	/// </summary>
	private float currentTime;
	public Text leveltext;
	public GameObject GameCompleteDialog;
	public bool iscomplete;
	public GameObject GameFailDialog;
    public Text RewardText;
	public GameObject GPsound;
	public float star1,star2,star3;
	public GameObject pausedialouge;
	public GameObject[] Vehicles;
	private float cash;
    public Text objectivetext;
    public Text Coinstargettext;
    public static float CoinsTarget;

    public static int countteleport;
    public static int cratecount;

	private int selectedbus;

    public GameObject Arrow;
    public Transform followtarget;

    public GameObject truck;
    public Vector3[] TruckPos;
    public Vector3[] TruckRotation;
    public GameObject FinalPos;
    public Vector3[] FinalPositions;

    public Vector3 Mixerpos,Mixerrotation;

    public Material material;
    GameObject[] asp;

    public Vector3[] HookCranepos;
    public Vector3[] HookCranerotation;

    public Material[] sandpart;
    public GameObject particle;

    /// <summary>
    /// ismix is true while the mixture spins; iscomp stays true until showcomplete has run once.
    /// </summary>
    bool ismix,iscomp;

    public GameObject mixture;
	void Start () {

        // This is a 0-based level index, so 0 starts "Level 1". An index outside 0 to 9 matches
        // none of the branches below, which leaves LevelTime at its Inspector value and activates
        // no level object.
        int currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        print("currentlevel="+ currentlevel);
   
		cash = 0;
		// SelectedBus is treated as 1-based, so a stored 1 selects Vehicles[0].
		selectedbus = PlayerPrefs.GetInt("SelectedBus");
		print (selectedbus);
		Vehicles [selectedbus-1].SetActive (true);
		// The camera follows the vehicle's fourth child rather than its root, while input drives
		// the vehicle's VehicleController.
		FindObjectOfType<EVP.VehicleCameraController> ().target = Vehicles [selectedbus-1].transform.GetChild(3);
		FindObjectOfType<EVP.VehicleStandardInput> ().target =  Vehicles [selectedbus-1].GetComponent<EVP.VehicleController>();

      BtnOFF.SetActive(false);
      isGameStarted = false;
      isGameComplete = false;
      if ( MainMenuScriptNew.isSoundOn ) 
      {
          GPsound.SetActive(false);
      }
      else
      {
          GPsound.SetActive(true);
      }

        if (currentlevel==0)
        {
            leveltext.text = "Level 1";
            Levels[0].SetActive(true);
       
            objectivetext.text = "Go To The Finish Point ";
            // Moves the vehicle parent to this level's spawn point, so positions needs one entry
            // per level index.
            vehiclespos.transform.position = positions[currentlevel];
            LevelTime = 200;
        }
        if (currentlevel == 1)
        {
            leveltext.text = "Level 2";
            print("currentLEVEL" + currentlevel);
            
            objectivetext.text = "Go To The Finish Point ";
            Levels[1].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
        
            LevelTime = 210;
        }
        if (currentlevel == 2)
        {
            leveltext.text = "Level 3";
            Levels[2].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
            objectivetext.text = "Go To The Finish Point";
            LevelTime = 200;
        }                         
        if (currentlevel == 3)
        {

            leveltext.text = "Level 4";
                 Levels[3].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
            objectivetext.text = "Go To The Finish Point ";
            
            vehiclespos.transform.position = positions[currentlevel];
            LevelTime = 150;


        }
        if (currentlevel == 4)
        {

            leveltext.text = "Level 5";
            Levels[4].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
            
            objectivetext.text = "Go To The Finish Point";
            LevelTime = 180;

        }
        if (currentlevel == 5)
        {

            leveltext.text = "Level 6";
            Levels[5].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
            
            objectivetext.text = "Go To The Finish Point";
            LevelTime = 210;

        }
        if (currentlevel == 6)
        {
            Levels[6].SetActive(true);
            leveltext.text = "Level 7";
            vehiclespos.transform.position = positions[currentlevel];
            
            objectivetext.text = "Go To The Finish Point";
            LevelTime = 210;

        }
        if (currentlevel == 7)
        {
            leveltext.text = "Level 8";
            Levels[7].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
           
            objectivetext.text = "Go To The Finish Point";
            LevelTime = 240;
        }
        if (currentlevel == 8)
        {
            leveltext.text = "Level 9";
            Levels[8].SetActive(true);
            vehiclespos.transform.position = positions[currentlevel];
            
            objectivetext.text = "Go To The Finish Point ";
            LevelTime = 150;

        }
        if (currentlevel == 9)
        {
            leveltext.text = "Level 10";
            vehiclespos.transform.position = positions[currentlevel];
        
             Levels[9].SetActive(true);
            objectivetext.text = "Go To The Finish Point ";
            LevelTime = 210;
        }
		// This must run after the branches above so that currentTime picks up the level's own
		// limit, for example 200 s for index 0.
		currentTime = LevelTime;		


		
	}


    public void HideGameButtons()
    {
        foreach (GameObject btn in GameButtons)
        {
            btn.SetActive(false);
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject btn in GameButtons)
        {
            btn.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
		// Saves Time.fixedTime (seconds since startup on the fixed-step clock) every frame;
		// ShowGameComplete reads it back as finalscore.
		PlayerPrefs.SetFloat ("Time", Time.fixedTime);
        // The countdown only runs after playbuttonclicked and while the game is not paused, and on
        // its last frame the timer can step slightly below zero.
        if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused )
        {
            currentTime -= Time.deltaTime;
            TimeText.text = ToMinuteSeconds(currentTime);
        }
        else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
        {
            ShowGameOver();

        }


       // While mixing, the mixture turns at 60 degrees per second.
       if (ismix)
       {
           mixture.transform.Rotate(Vector3.up * Time.deltaTime * 60);


           // This Invoke is scheduled again on every frame while ismix holds; the first call lands
           // 5 s after mixing starts and clears ismix.
           Invoke("complete", 5);

       }

       // This runs once after mixing ends, because showcomplete clears iscomp.
       if (!ismix && iscomp)
       {
           showcomplete();
       }
	}

	/// <summary>
	/// Staged fail sequence: the "LevelFailed" text shows now, the interstitial plays at 2 s and
	/// hides that text, the wait image appears at 3 s, and the fail dialog opens at 4 s.
	/// </summary>
	public void GameFailForAdsCalling()
	{
		GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = true;
		Invoke ("AdsCalling", 2f);
		Invoke ("pleasewaitImage", 3f);
		Invoke ("ShowGameOver", 4f);
	}

	/// <summary>
	/// Same staging as the fail path, but it ends in ShowGameComplete at 4 s.
	/// </summary>
	public void GameCompleteForAdsCalling()
	{
		GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = true;
		Invoke ("AdsCalling", 2f);
		Invoke ("pleasewaitImage", 3f);
		Invoke ("ShowGameComplete", 4f);
	}


	/// <summary>
	/// Once the interstitial is requested, this clears whichever of the two result labels is
	/// showing.
	/// </summary>
	public void AdsCalling()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		
		if (GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled) {
			GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled=false;
		}
		if (GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled) {
			GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = false;
		}
		
	}

	public void pleasewaitImage()
	{
		GameObject.Find ("please wait").GetComponent<Image> ().enabled = true;
        GameObject.Find("please wait").transform.GetChild(0).gameObject.SetActive(true);
	}
    /// <summary>
    /// Hides the wait image, stops the gameplay music, plays the fail sound and opens the fail
    /// dialog; setting isGameComplete keeps Update from calling this again.
    /// </summary>
    public void ShowGameOver()
    {
		
       FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        GameObject.Find("please wait").GetComponent<Image>().enabled = false;
        GameObject.Find("please wait").transform.GetChild(0).gameObject.SetActive(false);

        isGameComplete = true;
        HideGameButtons();
        GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("LevelFailsound").GetComponent<AudioSource>().Play();
       GameFailDialog.SetActive(true);

    }
    public void ShowGameComplete()
    {
        GameObject.Find("please wait").GetComponent<Image>().enabled = false;
        GameObject.Find("please wait").transform.GetChild(0).gameObject.SetActive(false);

        // The defaults of 1 only apply when these keys were never saved.
        int totalLevels = PlayerPrefs.GetInt("totalLevels",1);

        int currentlevel = PlayerPrefs.GetInt("CurrentLevel",1);

        // CurrentLevel is stored 0-based, so after this increment it is both the next level's
        // index and the 1-based number of the level just beaten.
        currentlevel++;
        PlayerPrefs.SetInt("CurrentLevel",currentlevel);
        // The reward is 500 times that number: beating "Level 3" (index 2) gives 3, so 1500.
        cash += 500 * currentlevel;
        RewardText.text = (500 * currentlevel) + "";
        
        
        print("here Web are total levels" + totalLevels);
        print("here Web are current level" + currentlevel);
        // A level is unlocked only when the one just beaten was the newest unlocked level. With
        // totalLevels 3, beating index 2 gives 3 == 3 and totalLevels becomes 4, while replaying
        // index 0 unlocks nothing.
        if (currentlevel == totalLevels)
        {
            totalLevels++;
            PlayerPrefs.SetInt("totalLevels", totalLevels);

        }
        isGameComplete = true;
        HideGameButtons();
        GameCompleteDialog.SetActive(true);
        GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("LevelCompleteSound").GetComponent<AudioSource>().Play();

		float finalscore=PlayerPrefs.GetFloat ("Time");
		print (finalscore);
    }


    /// <summary>
    /// Formats the time as "m : ss", casting to whole seconds before dividing. For example, 125.7
    /// becomes 125 and shows "2 : 05", and any value between -1 and 0 casts to 0 and shows "0 :
    /// 00".
    /// </summary>
    string ToMinuteSeconds(float time)
    {
        int minute = (int)time / 60;
        int second = (int)time % 60;
        if (second < 10)
        {
            return minute + " : 0" + second;
        }
        return minute + " : " + second;
    }

    public void pausebuttonclicked()
    {
		// AdCallNo is saved in PlayerPrefs, so the alternation carries over between sessions. Even
		// counts try a Unity ad and fall back to the GoogleMobileAdsDemoScript interstitial, while
		// odd counts call ShowChartboostAd after 1 s.
		int adcallno = PlayerPrefs.GetInt ("AdCallNo",0);

		if (adcallno % 2 == 0) {

			print ("Call to unity ad");

			if (UnityEngine.Advertisements.Advertisement.IsReady ()) {

				UnityEngine.Advertisements.Advertisement.Show ();
			} else {
				
				FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}


		} else {
			print ("Call to chartboost ad");

			// Invoke runs on scaled time, and timeScale is set to 0 below, so this call waits
			// until the time scale is raised again.
			Invoke ("ShowChartboostAd", 1);

		}
		adcallno++;
		PlayerPrefs.SetInt ("AdCallNo", adcallno);
        pausedialouge.SetActive(true);
        // A timeScale of 0 makes Time.deltaTime zero, so the countdown stops even apart from the
        // isGamePaused check.
        Time.timeScale = 0;
    }

    public void playbuttonclicked()
    {
        // This starts the countdown in Update; until then the timer stays at the full LevelTime.
        isGameStarted = true;
    }

    /// <summary>
    /// Shows the GoogleMobileAdsDemoScript interstitial.
    /// </summary>
    void ShowChartboostAd()
    {
        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }



    /// <summary>
    /// ButtonOn and ButtonOFF mirror each other: each swaps which of CraneBtns' first two children
    /// is visible and which of BtnOn and BtnOFF is shown. Start hides BtnOFF, so the pair starts
    /// with BtnOn showing.
    /// </summary>
    public void ButtonOn()
    {
              CraneBtns.transform.GetChild(0).gameObject.SetActive(false);
              CraneBtns.transform.GetChild(1).gameObject.SetActive(true);
              BtnOn.SetActive(false);
              BtnOFF.SetActive(true);

    }


    public void ButtonOFF()
    {
                 CraneBtns.transform.GetChild(0).gameObject.SetActive(true);
              CraneBtns.transform.GetChild(1).gameObject.SetActive(false);
              BtnOn.SetActive(true);
              BtnOFF.SetActive(false);

    }

    /// <summary>
    /// The mixer steps run in order, each hiding its own button and showing the next one. sandbtn
    /// hides MixerBtns child 2 and shows child 1, waterbtn hides child 1 and shows child 3, and
    /// mixturebtn hides child 3. The sand step starts the particle with sandpart[1], and the water
    /// step swaps it to sandpart[0].
    /// </summary>
    public void sandbtn()
    {

        particle.SetActive(true);
        particle.GetComponent<ParticleRenderer>().sharedMaterial = sandpart[1];
        MixerBtns.transform.GetChild(2).gameObject.SetActive(false);
        MixerBtns.transform.GetChild(1).gameObject.SetActive(true);
    }
    public void waterbtn()
    {
        particle.GetComponent<ParticleRenderer>().sharedMaterial = sandpart[0];
        MixerBtns.transform.GetChild(1).gameObject.SetActive(false);
        MixerBtns.transform.GetChild(3).gameObject.SetActive(true);
    }
    public void mixturebtn()
    {
        // Both flags start the mix: Update spins the mixture until complete clears ismix, and then
        // iscomp triggers showcomplete.
        ismix = true;
        iscomp = true;

        FindObjectOfType<GameplayScript>().particle.SetActive(false);
        MixerBtns.transform.GetChild(3).gameObject.SetActive(false);
    }

    void complete()
    {
        ismix = false;
    }

    /// <summary>
    /// Clearing iscomp first keeps Update from starting the win sequence a second time.
    /// </summary>
    void showcomplete()
    {
        iscomp = false;
        HideGameButtons();
        GameCompleteForAdsCalling();
    }

}
