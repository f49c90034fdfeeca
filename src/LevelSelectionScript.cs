/*
 * Builds the level selection screen from the saved unlock count. Every level starts locked with
 * its button enabled; then the first totalLevels levels drop their lock and the buttons beyond
 * that count are disabled. LevelButtonClicked stores the chosen index as CurrentLevel, which
 * GameplayScript reads as 0-based, then shows an interstitial and starts the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

    GameObject[] locks;
    public GameObject[] Stars;
    int selectedLevel;
    public GameObject[] buttondisabled;
    public LoadingScreen loadingscreenscript;

	public GameObject sound,Locks,logo,mainbtn;
    // Use this for initialization
    public GameObject LevelParent;
	void Start () {
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		print ("currentlevel" + currentLevel);
        Time.timeScale = 1;
        // Exactly ten levels are assumed: Locks and LevelParent each need at least ten children,
        // and each level's third child holds its Button.
        locks = new GameObject[10];
		int totalLevels = PlayerPrefs.GetInt("totalLevels", 1);
		print ("totallevels" + totalLevels);
        selectedLevel = totalLevels - 1;
		print("selected level = " + selectedLevel);

        for (int i = 0; i < 10; i++)
        {
            locks[i] = Locks.transform.GetChild(i).gameObject;
        }
        for (int i = 0; i < 10; i++)
        {
            locks[i].SetActive(true);
            LevelParent.transform.GetChild(i).transform.GetChild(2).GetComponent<Button>().enabled = true;
        }
        // With totalLevels 3, locks 0 to 2 are hidden and the buttons of levels 3 to 9 are
        // disabled; a count above 10 unlocks all ten and skips the second loop.
        for (int i = 0; i < totalLevels && i < locks.Length; i++)
        {
            locks[i].SetActive(false);
        }
        for (int i = totalLevels; i < 10; i++)
        {
            LevelParent.transform.GetChild(i).transform.GetChild(2).GetComponent<Button>().enabled = false;
        }

		if (MainMenuScriptNew.isSoundOn)
		{
			sound.SetActive(false);
		}
		else
		{
			sound.SetActive(true);
		}
    }

    public void LevelButtonClicked(int level)
    {
		GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // The index is stored as passed, with no offset.
        PlayerPrefs.SetInt("CurrentLevel", level);
      
     for(int i=0;i<=3;i++)
       {
          buttondisabled[i].SetActive(false);
       }


        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        loadingscreenscript.loadingscreen();

    }


    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }

    public void BackButtonClicked()
    {

        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        // LoadLevel swaps the scene at the end of the frame, so the two SetActive calls below
        // still run on this scene's objects.
        Application.LoadLevel("MainMenu 1");
        logo.SetActive(false);
        mainbtn.SetActive(true);

    }
}
