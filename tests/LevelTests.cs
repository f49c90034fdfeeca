/*
 * Drives the level scene from HostTest. Each test stores a level and a vehicle, lets one frame
 * run, then calls GameplayScript's button handlers or sends trigger messages, and advances
 * LevelScene.Run to check timed results. A timing check usually comes as a pair of asserts placed
 * just before and just after a delay, which pins the delay to a window such as 1.9 to 2.1 s. State
 * carries between steps through PlayerPrefs, Time.timeScale, Advertisement.isReady and the printed
 * log. Logged counts occurrences of ad names in that log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level scene: GameplayScript with its win and fail sequences, pause, crane and mixer buttons.</summary>
public class LevelTests : HostTest
{
	[Theory]
	[InlineData(0, "Level 1", "3 : 19")]
	[InlineData(1, "Level 2", "3 : 29")]
	[InlineData(2, "Level 3", "3 : 19")]
	[InlineData(3, "Level 4", "2 : 29")]
	[InlineData(4, "Level 5", "2 : 59")]
	[InlineData(5, "Level 6", "3 : 29")]
	[InlineData(6, "Level 7", "3 : 29")]
	[InlineData(7, "Level 8", "3 : 59")]
	[InlineData(8, "Level 9", "2 : 29")]
	[InlineData(9, "Level 10", "3 : 29")]
	public void LevelStartTurnsOnItsLevelVehicleAndClock(int level, string title, string clock)
	{
		// Vehicle 3 is stored, so the expected active vehicle is the third entry of scene.vehicles
		// (index 2). The camera and input controllers are expected to follow that vehicle.
		LevelScene scene = StartLevel(level, 3);
		GameplayScript gameplay = scene.gameplay;

		// Exactly one of the ten level roots is active, and it is the one at the stored index.
		Assert.Equal(new[] { level }, Enumerable.Range(0, 10).Where(i => gameplay.Levels[i].activeSelf));
		Assert.Equal(new[] { false, false, true, false }, scene.vehicles.Select(v => v.activeSelf));
		Assert.Same(scene.vehicles[2].transform.GetChild(3), Object.FindObjectOfType<EVP.VehicleCameraController>().target);
		Assert.Same(scene.vehicles[2].GetComponent<EVP.VehicleController>(), Object.FindObjectOfType<EVP.VehicleStandardInput>().target);
		// Only x is compared: the vehicle holder is expected to sit at the level's entry in
		// positions.
		Assert.Equal(gameplay.positions[level].x, gameplay.vehiclespos.transform.position.x);
		Assert.Equal(title, gameplay.leveltext.text);
		Assert.Equal("Go To The Finish Point", gameplay.objectivetext.text.Trim());
		Assert.True(gameplay.GPsound.activeSelf);
		gameplay.playbuttonclicked();
		// The clock starts only on play, and is shown as minutes : seconds with two-digit seconds,
		// e.g. 3 : 19 or 2 : 59.
		LevelScene.Run(0.5f);
		Assert.Equal(clock, gameplay.TimeText.text);
	}

	[Fact]
	public void ClockCountsDownHoldsWhilePausedAndFailsTheLevelAtZero()
	{
		LevelScene scene = StartLevel();
		// Before playbuttonclicked the clock text is never written, even after 3 s.
		LevelScene.Run(3);
		Assert.Null(scene.gameplay.TimeText.text);

		scene.gameplay.playbuttonclicked();
		LevelScene.Run(10);
		// Two values are accepted because 10 s of 1/60 s ticks may land on either side of a whole
		// second.
		Assert.Contains(scene.gameplay.TimeText.text, new[] { "3 : 10", "3 : 09" });
		// With timeScale at 0 the clock holds for the whole 5 s.
		Time.timeScale = 0;
		LevelScene.Run(5);
		Assert.Contains(scene.gameplay.TimeText.text, new[] { "3 : 10", "3 : 09" });
		Time.timeScale = 1;
		// Level 1 shows 3 : 19 after half a second. 10 s plus 184.5 s of running time then leaves
		// about 5.5 s, shown as 0 : 05, and the 6 s below cross zero.
		LevelScene.Run(184.5f);
		Assert.Equal("0 : 05", scene.gameplay.TimeText.text);
		Assert.False(scene.gameplay.GameFailDialog.activeSelf);
		// The music is started by hand so the fail sequence can be seen stopping it.
		AudioSource music = scene.Sound("GPSound");
		music.Play();
		LevelScene.Run(6);
		Assert.True(scene.gameplay.GameFailDialog.activeSelf);
		Assert.False(music.isPlaying);
		Assert.True(scene.Sound("LevelFailsound").isPlaying);
	}

	[Fact]
	public void GameOverZoneFailsTheLevelOnlyWhileNoAdIsReady()
	{
		LevelScene scene = StartLevel();
		GameOver zone = LevelScene.Make<GameOver>("GameOver");
		BoxCollider box = zone.gameObject.AddComponent<BoxCollider>();
		// The collider starts off; the zone is expected to switch it on within its first frame.
		box.enabled = false;
		Engine.Tick(1 / 60f);
		Assert.True(box.enabled);

		// With an ad ready, entering the zone does not show the fail banner.
		UnityEngine.Advertisements.Advertisement.isReady = true;
		Trigger(zone, scene.vehicles[0]);
		Assert.False(scene.Banner("LevelFailed").enabled);

		UnityEngine.Advertisements.Advertisement.isReady = false;
		// With no ad ready, the game buttons hide and the banner shows at once. One interstitial
		// follows between 1.9 and 2.1 s and the banner goes off. The please wait image appears a
		// second later, and the fail dialog with its sound another second after that.
		Trigger(zone, scene.vehicles[0]);
		Assert.All(scene.gameplay.GameButtons, b => Assert.False(b.activeSelf));
		Assert.True(scene.Banner("LevelFailed").enabled);
		LevelScene.Run(1.9f);
		Assert.Equal(0, Logged("interstitial"));
		LevelScene.Run(0.2f);
		Assert.Equal(1, Logged("interstitial"));
		Assert.False(scene.Banner("LevelFailed").enabled);
		UnityEngine.UI.Image wait = GameObject.Find("please wait").GetComponent<UnityEngine.UI.Image>();
		Assert.False(wait.enabled);
		LevelScene.Run(1);
		Assert.True(wait.enabled);
		Assert.False(scene.gameplay.GameFailDialog.activeSelf);
		LevelScene.Run(1);
		Assert.True(scene.gameplay.GameFailDialog.activeSelf);
		Assert.True(scene.Sound("LevelFailsound").isPlaying);
	}

	[Fact]
	public void FinishPointCompletesTheLevelWithRewardAndUnlock()
	{
		LevelScene scene = StartLevel();
		StuntFinalPosition finish = LevelScene.Make<StuntFinalPosition>("StuntFinalPosition");
		Engine.Tick(1 / 60f);
		scene.Sound("GPSound").Play();

		// The finish is entered twice, yet the asserts below still expect a single advance to
		// level index 1 and totalLevels 2.
		Trigger(finish, scene.vehicles[0]);
		Trigger(finish, scene.vehicles[0]);
		Assert.True(scene.gameplay.GameButtons[0].activeSelf);
		// The game buttons hide within 0.15 s and the LevelEnd banner shows. The complete dialog
		// follows between 3.95 and 4.15 s after entry.
		LevelScene.Run(0.15f);
		Assert.False(scene.gameplay.GameButtons[0].activeSelf);
		Assert.True(scene.Banner("LevelEnd").enabled);
		LevelScene.Run(3.8f);
		Assert.False(scene.gameplay.GameCompleteDialog.activeSelf);
		LevelScene.Run(0.2f);
		Assert.True(scene.gameplay.GameCompleteDialog.activeSelf);
		// Level index 0 pays 500. With the 1500 paid for index 2 in the next test, this fits 500
		// per level number.
		Assert.Equal("500", scene.gameplay.RewardText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
		Assert.False(scene.Sound("GPSound").isPlaying);
		Assert.True(scene.Sound("LevelCompleteSound").isPlaying);
	}

	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothing()
	{
		// totalLevels is already above the replayed level, so ShowGameComplete advances
		// CurrentLevel to 3 but leaves totalLevels at 5.
		PlayerPrefs.SetInt("totalLevels", 5);
		LevelScene scene = StartLevel(2);
		scene.gameplay.ShowGameComplete();

		Assert.Equal("1500", scene.gameplay.RewardText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(5, PlayerPrefs.GetInt("totalLevels"));
	}

	[Fact]
	public void PauseTakesTurnsBetweenAdsAndFreezesTime()
	{
		LevelScene scene = StartLevel();
		// The first pause prints an interstitial at once, opens the dialog and sets timeScale to
		// 0.
		scene.gameplay.pausebuttonclicked();
		Assert.Equal(1, Logged("interstitial"));
		Assert.True(scene.gameplay.pausedialouge.activeSelf);
		Assert.Equal(0, Time.timeScale);

		// Pause sets timeScale to 0, so it is put back to 1 around the second click for the Run
		// calls that follow.
		Time.timeScale = 1;
		scene.gameplay.pausebuttonclicked();
		// AdCallNo counts the pause clicks. On the second click the interstitial waits until
		// between 0.9 and 1.1 s.
		Assert.Equal(2, PlayerPrefs.GetInt("AdCallNo"));
		Time.timeScale = 1;
		LevelScene.Run(0.9f);
		Assert.Equal(1, Logged("interstitial"));
		LevelScene.Run(0.2f);
		Assert.Equal(2, Logged("interstitial"));

		// With a Unity ad ready, the third click logs Unity Ads instead and still freezes time.
		UnityEngine.Advertisements.Advertisement.isReady = true;
		scene.gameplay.pausebuttonclicked();
		Assert.Equal(1, Logged("Unity Ads"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CraneButtonsSwapTheirControls()
	{
		GameplayScript gameplay = StartLevel().gameplay;
		GameObject[] controls = { gameplay.CraneBtns.transform.GetChild(0).gameObject, gameplay.CraneBtns.transform.GetChild(1).gameObject, gameplay.BtnOn, gameplay.BtnOFF };
		// ButtonOn hides crane control 0, shows control 1 and swaps the On/Off pair. ButtonOFF
		// restores the first arrangement.
		gameplay.ButtonOn();
		Assert.Equal(new[] { false, true, false, true }, controls.Select(g => g.activeSelf));
		gameplay.ButtonOFF();
		Assert.Equal(new[] { true, false, true, false }, controls.Select(g => g.activeSelf));
	}

	[Fact]
	public void MixerStepsSandWaterMixThenCompleteTheLevel()
	{
		LevelScene scene = StartLevel();
		GameplayScript gameplay = scene.gameplay;
		GameObject[] steps = Enumerable.Range(0, 4).Select(i => gameplay.MixerBtns.transform.GetChild(i).gameObject).ToArray();
		// Steps 1 and 3 start hidden so the asserts show which step each button turns on.
		steps[1].SetActive(false);
		steps[3].SetActive(false);

		// Sand shows the particle with sandpart[1] and shows step 1. Water switches the particle
		// to sandpart[0], hides step 1 and shows step 3. Mix hides the particle and step 3.
		gameplay.sandbtn();
		Assert.True(gameplay.particle.activeSelf);
		Assert.Same(gameplay.sandpart[1], gameplay.particle.GetComponent<ParticleRenderer>().sharedMaterial);
		Assert.Equal(new[] { true, true, false, false }, steps.Select(s => s.activeSelf));
		gameplay.waterbtn();
		Assert.Same(gameplay.sandpart[0], gameplay.particle.GetComponent<ParticleRenderer>().sharedMaterial);
		Assert.Equal(new[] { true, false, false, true }, steps.Select(s => s.activeSelf));
		gameplay.mixturebtn();
		Assert.False(gameplay.particle.activeSelf);
		Assert.False(steps[3].activeSelf);
		// The mixture turns about 60 degrees in the first second.
		LevelScene.Run(1);
		Assert.InRange(gameplay.mixture.transform.eulerAngles.y, 59, 61);
		// The LevelEnd banner shows between 4.8 and 5.2 s after mixing, and the complete dialog
		// within 4.1 s after that.
		LevelScene.Run(3.8f);
		Assert.False(scene.Banner("LevelEnd").enabled);
		LevelScene.Run(0.4f);
		Assert.True(scene.Banner("LevelEnd").enabled);
		LevelScene.Run(4.1f);
		Assert.True(gameplay.GameCompleteDialog.activeSelf);
	}
}
