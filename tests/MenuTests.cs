/*
 * Builds each menu screen by hand from LevelScene.Make objects and assigns the fields its script
 * reads. It lets a frame run where needed, then calls the button handlers. Each test then checks
 * PlayerPrefs, GameConstants, Time.timeScale, the loaded scene name and the printed ad log. The
 * constructor supplies a click sound, the ads object and a disabled Loading image, so that any
 * screen which shows it can be seen doing so. VehicleScreen wires the vehicle shop used by three
 * of the tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The dialogs and menu screens: complete and fail dialogs, level, environment and vehicle selection, the main menu and its music.</summary>
public class MenuTests : HostTest
{
	/// <summary>
	/// Screens that start a scene load are expected to enable this Loading image.
	/// </summary>
	readonly Image loading;

	public MenuTests()
	{
		LevelScene.Make<AudioSource>("buttonclick");
		LevelScene.Make<GoogleMobileAdsDemoScript>("Ads");
		loading = LevelScene.Make<Image>("Loading");
		loading.enabled = false;
	}

	[Fact]
	public void CompleteDialogGoesToTheNextLevelOrHome()
	{
		GameCompleteScript dialog = LevelScene.Make<GameCompleteScript>("GameCompleteDialog");
		// CurrentLevel 9 makes Next load Level2, and 10 makes it load the main menu. Next also
		// restores timeScale to 1.
		PlayerPrefs.SetInt("CurrentLevel", 9);
		Time.timeScale = 0;
		dialog.NextButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level2", Application.loadedLevelName);
		PlayerPrefs.SetInt("CurrentLevel", 10);
		dialog.NextButtonClicked();
		Assert.Equal("MainMenu 1", Application.loadedLevelName);

		// The scene name is cleared so the assert shows Home itself loads the main menu. Home also
		// sets main to 1.
		Application.loadedLevelName = null;
		dialog.HomeButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("main"));
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void FailDialogRestartsTheSameSceneOrGoesHome()
	{
		GameFailScript dialog = LevelScene.Make<GameFailScript>("GameFailDialog");
		// Restart reloads the current scene by index, printed as LoadLevel 4, and sets timeScale
		// back to 1, as Home does.
		Application.loadedLevel = 4;
		Time.timeScale = 0;
		dialog.RestartButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Logged("LoadLevel 4"));

		Time.timeScale = 0;
		dialog.HomeButtonClicked();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("main"));
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionUnlocksUpToTotalLevelsAndLoadsTheVehicleScreen()
	{
		LevelSelectionScript screen = LevelScene.Make<LevelSelectionScript>("LevelSelection");
		// Ten level entries are built, each with Number, Stars and Button children in that order,
		// so GetChild(2) below is the Button.
		screen.Locks = LevelScene.MakeChildren("Locks", 10);
		screen.LevelParent = LevelScene.MakeChildren("Levels", 10);
		foreach (Transform level in Enumerable.Range(0, 10).Select(screen.LevelParent.transform.GetChild)) {
			LevelScene.Make("Number", level.gameObject);
			LevelScene.Make("Stars", level.gameObject);
			LevelScene.Make<Button>("Button", level.gameObject);
		}
		screen.sound = LevelScene.Make("Sound", null, false);
		screen.logo = LevelScene.Make("Logo");
		screen.mainbtn = LevelScene.Make("MainButtons", null, false);
		screen.buttondisabled = Enumerable.Range(0, 4).Select(i => LevelScene.Make("Button" + i)).ToArray();
		screen.loadingscreenscript = LevelScene.Make<LoadingScreen>("LoadingScreen");
		// With totalLevels at 3, locks 3 to 9 show and only buttons 0 to 2 are enabled after the
		// first frame.
		PlayerPrefs.SetInt("totalLevels", 3);
		Engine.Tick(1 / 60f);

		Assert.Equal(Enumerable.Range(0, 10).Select(i => i >= 3), Enumerable.Range(0, 10).Select(i => screen.Locks.transform.GetChild(i).gameObject.activeSelf));
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i < 3), Enumerable.Range(0, 10).Select(i => screen.LevelParent.transform.GetChild(i).GetChild(2).GetComponent<Button>().enabled));
		Assert.True(screen.sound.activeSelf);

		// The index is stored as given (2). The menu buttons hide, an interstitial is printed,
		// Loading is shown and the vehicle screen loads.
		screen.LevelButtonClicked(2);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.All(screen.buttondisabled, b => Assert.False(b.activeSelf));
		Assert.Equal(1, Logged("interstitial"));
		Assert.True(loading.enabled);
		Assert.Equal("BusSelection", Application.loadedLevelName);

		// Back from this screen goes to MainMenu 1.
		screen.BackButtonClicked();
		Assert.Equal("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelListStoresTheLevelNumberAndLoadsTheEnvironmentScreen()
	{
		LevelSelectionScriptScroll screen = LevelScene.Make<LevelSelectionScriptScroll>("LevelSelection");
		// The scroll list stores one more than the index passed (2 becomes 3), unlike
		// LevelSelectionScript, and goes to the environment screen. Its Back loads MainMenu, not
		// MainMenu 1.
		screen.LevelButtonClicked(2);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(loading.enabled);
		Assert.Equal("Environment Selection", Application.loadedLevelName);
		screen.BackButtonClicked();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EnvironmentButtonStoresItsIndexAndLoadsTheVehicleScreen()
	{
		EnvironmentHandler screen = LevelScene.Make<EnvironmentHandler>("EnvironmentSelection");
		// The environment index is stored as given, in GameConstants rather than PlayerPrefs.
		screen.EnvironmentButtonClicked(3);
		Assert.Equal(3, GameConstants.enviormentNo);
		Assert.Equal("BusSelection", Application.loadedLevelName);
		screen.BackButtonClicked();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the vehicle shop. Fields Bus5 to Bus9 hold objects named Bus1 to Bus5, and the
	/// asserts tie price 20000 to vehicle 2 and 150000 to vehicle 4. Everything starts inactive
	/// except the arrows, unlock-all and the nine buttons. The frame lets the screen set up vehicle
	/// 1.
	/// </summary>
	BusSelectionScriptNew VehicleScreen()
	{
		BusSelectionScriptNew screen = LevelScene.Make<BusSelectionScriptNew>("BusSelection");
		screen.cashText = LevelScene.Make<Text>("Cash");
		screen.BusPriceText = LevelScene.Make<Text>("Price");
		screen.busPrices = new[] { 20000, 40000, 150000 };
		screen.BuyButton = LevelScene.Make("Buy", null, false);
		screen.Locked = LevelScene.Make("Lock", null, false);
		screen.BuyDialog = LevelScene.Make("BuyDialog", null, false);
		screen.NotEnoughCashDialog = LevelScene.Make("NotEnoughCashDialog", null, false);
		screen.leftButton = LevelScene.Make("Left");
		screen.rightButton = LevelScene.Make("Right");
		screen.unlockAll = LevelScene.Make("UnlockAll");
		screen.Bus5 = LevelScene.Make("Bus1", null, false);
		screen.Bus6 = LevelScene.Make("Bus2", null, false);
		screen.Bus7 = LevelScene.Make("Bus3", null, false);
		screen.Bus8 = LevelScene.Make("Bus4", null, false);
		screen.Bus9 = LevelScene.Make("Bus5", null, false);
		screen.ButtonDisabled = Enumerable.Range(0, 9).Select(i => LevelScene.Make("Button" + i)).ToArray();
		screen.loadingscreenscript = LevelScene.Make<LoadingScreen>("LoadingScreen");
		Engine.Tick(1 / 60f);
		return screen;
	}

	[Fact]
	public void VehicleArrowsBrowseOneVehicleAtATimeShowingLocksAndPrices()
	{
		BusSelectionScriptNew screen = VehicleScreen();
		GameObject[] buses = { screen.Bus5, screen.Bus6, screen.Bus7, screen.Bus8 };
		// Vehicle 3 is marked owned, so it shows no lock and an empty price.
		PlayerPrefs.SetInt("Bus3Status", 1);
		// At vehicle 1 only the right arrow shows; at vehicle 4 only the left arrow shows.
		Assert.Equal(new[] { false, true }, new[] { screen.leftButton.activeSelf, screen.rightButton.activeSelf });

		string[] prices = { "", "20000 $", "", "150000 $" };
		// Each right click moves one vehicle and shows only that one. A frame runs before each
		// check.
		for (int bus = 2; bus <= 4; bus++) {
			screen.RightButtonClicked();
			Engine.Tick(1 / 60f);
			Assert.Equal(Enumerable.Range(1, 4).Select(i => i == bus), buses.Select(b => b.activeSelf));
			Assert.Equal(prices[bus - 1] != "", screen.Locked.activeSelf);
			Assert.Equal(prices[bus - 1], screen.BusPriceText.text);
		}
		Assert.Equal(new[] { true, false }, new[] { screen.leftButton.activeSelf, screen.rightButton.activeSelf });
		// Three left clicks in a row return to vehicle 1 and hide the left arrow.
		for (int bus = 3; bus >= 1; bus--)
			screen.LeftButtonClicked();
		Engine.Tick(1 / 60f);
		Assert.Equal(new[] { true, false, false, false }, buses.Select(b => b.activeSelf));
		Assert.False(screen.leftButton.activeSelf);

		// Back from the vehicle screen returns to LevelSelection.
		screen.BackButtonClicked();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BuyingAVehicleTakesItsPriceOnlyWhenCashCoversIt()
	{
		BusSelectionScriptNew screen = VehicleScreen();
		// One step right is vehicle 2 at 20000. No closes the dialog and leaves the vehicle locked
		// with Bus2Status still 0.
		screen.RightButtonClicked();
		screen.BuyButtonClicked();
		Assert.True(screen.BuyDialog.activeSelf);
		screen.NoButtonClickedBuyDialog();
		Assert.False(screen.BuyDialog.activeSelf);
		Assert.True(screen.Locked.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2Status"));

		// Yes pays for it. 80000 left means a starting cash of 100000 with 20000 taken, and the
		// cash text follows.
		screen.BuyButtonClicked();
		screen.YesButtonClickedBuyDialog();
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
		Assert.Equal(80000, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("80000", screen.cashText.text);

		// Two more steps reach vehicle 4 at 150000, which is above the 80000 left, so Select opens
		// NotEnoughCashDialog instead of the buy dialog.
		screen.RightButtonClicked();
		screen.RightButtonClicked();
		screen.SelectButtonClicked();
		Assert.False(screen.BuyDialog.activeSelf);
		Assert.True(screen.NotEnoughCashDialog.activeSelf);
		screen.OkButtonNotEnoughCash();
		Assert.False(screen.NotEnoughCashDialog.activeSelf);
		Assert.True(screen.Locked.activeSelf);

		// The video reward adds 500 only while an ad is ready; with none, cash stays at 80000.
		screen.VideoButtonClicked();
		Assert.Equal(80000, PlayerPrefs.GetInt("UserCash"));
		UnityEngine.Advertisements.Advertisement.isReady = true;
		screen.VideoButtonClicked();
		Assert.Equal(80500, PlayerPrefs.GetInt("UserCash"));
		Assert.Equal("80500", screen.cashText.text);

		// UnLockEveryThing sets Bus2Status through Bus5Status to 1 and hides both the lock and the
		// unlock-all button.
		screen.UnLockEveryThing();
		Assert.Equal(new[] { 1, 1, 1, 1 }, Enumerable.Range(2, 4).Select(i => PlayerPrefs.GetInt("Bus" + i + "Status")));
		Assert.False(screen.Locked.activeSelf);
		Assert.False(screen.unlockAll.activeSelf);
	}

	[Fact]
	public void SelectingAnOwnedVehicleLoadsTheLevelAfterTheAd()
	{
		BusSelectionScriptNew screen = VehicleScreen();
		PlayerPrefs.SetInt("CurrentLevel", 2);
		// For an owned vehicle, Select stores its number as SelectedBus, hides the buttons and
		// shows Loading. It prints an interstitial between 1.1 and 1.3 s, then loads the level
		// scene between 1.3 and 2.1 s.
		PlayerPrefs.SetInt("Bus2Status", 1);
		screen.RightButtonClicked();
		screen.SelectButtonClicked();
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedBus"));
		Assert.All(screen.ButtonDisabled, b => Assert.False(b.activeSelf));
		Assert.True(loading.enabled);
		LevelScene.Run(1.1f);
		Assert.Equal(0, Logged("interstitial"));
		LevelScene.Run(0.2f);
		Assert.Equal(1, Logged("interstitial"));
		// Nothing is loaded until after the ad.
		Assert.Null(Application.loadedLevelName);
		LevelScene.Run(0.8f);
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuPicturesTakeSixSecondTurns()
	{
		// The first picture shows within 0.1 s. Each 6 s then passes the turn to the next picture,
		// wrapping back to img1 on the fifth check.
		MainMenuAnimationScript menu = LevelScene.Make<MainMenuAnimationScript>("MainMenu");
		GameObject[] pictures = { menu.img1 = LevelScene.Make("Img1"), menu.img2 = LevelScene.Make("Img2"), menu.img3 = LevelScene.Make("Img3"), menu.img4 = LevelScene.Make("Img4") };
		for (int turn = 0; turn < 5; turn++) {
			LevelScene.Run(turn == 0 ? 0.1f : 6);
			Assert.Equal(Enumerable.Range(0, 4).Select(i => i == turn % 4), pictures.Select(p => p.activeSelf));
		}
	}

	[Fact]
	public void FirstMusicObjectSurvivesSceneLoadsAndLaterCopiesRemoveThemselves()
	{
		// The first music object outlives Engine.LoadScene, while the constructor's Loading image
		// is destroyed. Unity's bool test on a destroyed object is false.
		GameObject music = LevelScene.Make("Music");
		music.tag = "music";
		music.AddComponent<BackGroundMusic>();
		Engine.Tick(1 / 60f);
		Engine.LoadScene();
		Assert.True(music);
		Assert.False(loading);

		// A second object tagged music destroys itself in its first frame, so Find still returns
		// the original.
		GameObject copy = LevelScene.Make("Music");
		copy.tag = "music";
		copy.AddComponent<BackGroundMusic>();
		Engine.Tick(1 / 60f);
		Assert.False(copy);
		Assert.Same(music, GameObject.Find("Music"));
	}
}
