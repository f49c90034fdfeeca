/*
 * Runs the bus selection screen. The player steps through buses 1 to 4 with the arrow buttons, and
 * each step swaps the visible model and refreshes the lock overlay from PlayerPrefs keys of the
 * form BusNStatus. A locked bus goes through a buy flow: it checks UserCash, opens either a
 * confirm dialog or a not-enough-cash dialog, and on confirmation records ownership and deducts
 * the price. Selecting an owned bus stores SelectedBus, shows the loading screen, then an
 * interstitial ad, then loads the level stored under CurrentLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour {

	public Text cashText;
	public GameObject BuyButton;
	public GameObject Locked;
	/// <summary>
	/// Prices of buses 2 onward, where entry 0 is bus 2, so bus n reads busPrices[n - 2]; bus 1 is
	/// free and has no entry.
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject VideoButton;
	/// <summary>
	/// Display models: Bus5 through Bus8 show buses 1 through 4.
	/// </summary>
	public GameObject Bus5,Bus6,Bus7,Bus8,Bus9;
	public LoadingScreen loadingscreenscript;
	public GameObject[] ButtonDisabled;
	bool isrightbutton , isleftbutton;
	private float startTime;
	/// <summary>
	/// 1-based index of the bus on show, kept within 1..4 because Update hides whichever arrow
	/// would leave that range.
	/// </summary>
	int currentBus;
	public GameObject unlockAll;
	public GameObject mycamera;
	public float minimum =10f;
	public float maximum = 20f;
	public float duration = 5f;
	public float[] camvalx;
	public float[] camvalz;
	public Transform[] ballTarget;
	float damping = 6;
	int currentlevel;
	bool smooth = true;

	void Awake(){
		cashText.text = " " + PlayerPrefs.GetInt ("UserCash");
		PlayerPrefs.SetInt ("UserCash", 100000);
	}

	void Start () {
		currentBus = 1;
		startTime = Time.time;
		Bus5.SetActive (true);
	}

	/// <summary>
	/// Marks buses 2 to 5 as owned, then reruns BusStatus so the overlay for the bus on show clears
	/// at once.
	/// </summary>
	public void UnLockEveryThing(){
		
			PlayerPrefs.SetInt ("Bus2Status", 1);
			PlayerPrefs.SetInt ("Bus3Status", 1);
			PlayerPrefs.SetInt ("Bus4Status", 1);
			PlayerPrefs.SetInt ("Bus5Status", 1);
		BusStatus (currentBus);

		if (unlockAll) {
			unlockAll.SetActive (false);
		}
	}
	void Update () {
		if (currentBus == 1) {
			leftButton.SetActive (false);
		} else {
			leftButton.SetActive (true);
		}
		if (currentBus == 4) {
			rightButton.SetActive (false);
		} else {
			rightButton.SetActive (true);
		}
	}



	public void BackButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("LevelSelection");
	}

	public void LeftButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isleftbutton = true;

		// Shows the model one step down, so from bus 3, Bus6 (bus 2) is activated before
		// currentBus drops to 2.
		if (currentBus == 1) {
			
		} else if (currentBus == 2) {

			HideAllBuses ();
			Bus5.SetActive (true);

		} else if (currentBus == 3) {
			HideAllBuses ();
			Bus6.SetActive (true);
		} else if (currentBus == 4) {
			HideAllBuses ();
			Bus7.SetActive (true);
		} else if (currentBus == 5) {
			HideAllBuses ();
			Bus8.SetActive (true);
		}

		if (currentBus == 1)
			currentBus = 4;
		else
			currentBus -= 1;

		BusStatus (currentBus);
	}



	void HideAllBuses(){
		Bus5.SetActive (false);
		Bus6.SetActive (false);
		Bus7.SetActive (false);
		Bus8.SetActive (false);
		Bus9.SetActive (false);
	}
	public void RightButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isrightbutton = true;

		if (currentBus == 1) {
			HideAllBuses ();
			Bus6.SetActive (true);
		} else if (currentBus == 2) {
			HideAllBuses ();
			Bus7.SetActive (true);
		} else if (currentBus == 3) {
			HideAllBuses ();
			Bus8.SetActive (true);
		}

		if (currentBus == 4)
			currentBus = 1;
		else
			currentBus += 1;

		BusStatus (currentBus);
	}

	void Cheat(){
		for (int i = 1; i <= 5; i++) {
			PlayerPrefs.SetInt ("Bus"+i+"Status", 1);
		}
	}

	/// <summary>
	/// A stored status of 0 means locked and 1 means owned; any other value leaves the overlay as
	/// it is. For example, a locked bus 3 shows the price busPrices[1].
	/// </summary>
	void BusStatus(int busNumber){
		if (busNumber != 1) {
			
			int busStatus = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");
			print (busStatus);
			if (busStatus == 0) {
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				BusPriceText.text = busPrices [busNumber - 2] + " $";
			} else if (busStatus == 1) {
				HideLockAndResetPriceAfterInApp ();
			}
		} else if (busNumber == 1) {
			HideLockAndResetPriceAfterInApp ();
		}
	}

	void HideLockAndResetPriceAfterInApp(){
		if (Locked) {
			Locked.SetActive (false);
		}


		if (BuyButton) {
			BuyButton.SetActive (false);
		}


		if (BusPriceText) {
			BusPriceText.text = string.Empty;
		}

	}
	public void BuyButtonClicked(){

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		int cashPresent = PlayerPrefs.GetInt ("UserCash");

		// Opening either dialog hides the buy button, the lock and both arrows, so the bus can't
		// change while a dialog is up; the OK and No handlers bring them back.
		if (cashPresent >= busPrices [currentBus - 2]) {

			BuyDialog.SetActive (true);
			HideLockedButtons ();

		} else {

			NotEnoughCashDialog.SetActive (true);
			HideLockedButtons ();
		}
	}

	void HideLockedButtons(){
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}

	void ShowLockedButtons(){
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}

	public void OkButtonNotEnoughCash(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		NotEnoughCashDialog.SetActive (false);

		ShowLockedButtons ();
	}

	public void NoButtonClickedBuyDialog(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		BuyDialog.SetActive (false);

		ShowLockedButtons ();
	}

	public void YesButtonClickedBuyDialog(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		BuyDialog.SetActive (false);
		leftButton.SetActive (true);
		rightButton.SetActive (true);

		// The lock and buy button are still hidden from BuyButtonClicked, so the bus now shows as
		// owned without a BusStatus call.
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status" , 1);

		int cashPresent = PlayerPrefs.GetInt ("UserCash");

		cashPresent = cashPresent - busPrices [currentBus - 2];

		PlayerPrefs.SetInt ("UserCash",cashPresent);

		cashText.text = cashPresent + "";
	}
	public void nextButtonClicked(){

		

	}

	public void SelectButtonClicked(){

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		int busStatus = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");

		// Bus 1 is accepted with no stored status; a locked bus falls into the buy flow instead.
		if (busStatus == 1 || currentBus == 1) {
			
			PlayerPrefs.SetInt ("SelectedBus", currentBus);
			currentlevel=PlayerPrefs.GetInt("CurrentLevel");
			// Uses indices 0 through 8, so ButtonDisabled needs at least nine entries.
			for(int i=0;i<=8;i++)
			{
				ButtonDisabled [i].SetActive (false);
			}
			loadingscreenscript.loadingscreen1();
			// Timing chain: the ad shows 1.2 s after the click and the level loads 0.8 s after
			// that, about 2 s in all.
			Invoke ("showAd", 1.20f);

		} else {
			
			BuyButtonClicked ();
		}
	}

	void showAd(){
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		Invoke ("loadLevel", 0.8f);
	}

	void loadLevel(){
		// currentlevel was read in SelectButtonClicked, so a stored CurrentLevel of 3 loads the
		// scene Level3.
		Application.LoadLevel ("Level"+currentlevel);
	}

	public void VideoButtonClicked(){
		// The 500 coins are credited and saved only when an ad is ready, and before the ad is
		// shown.
		if (Advertisement.IsReady ()) {
			int coins = PlayerPrefs.GetInt ("UserCash");
			coins += 500;
			PlayerPrefs.SetInt ("UserCash", coins);
			cashText.text = coins + "";
			Advertisement.Show ();
		}

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}
}
