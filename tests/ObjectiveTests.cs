/*
 * Checks the per-level goal objects against a level 0 scene started in the constructor with
 * vehicle 1. Each test builds the goal object and the pieces it refers to, lets a frame run, then
 * sends trigger messages from vehicles or props and advances time. Parking, wood and sand end in
 * level completion, which is expected within about 4.1 s, or on the next frame for parking. Coins
 * and traffic only check their own counters and colliders.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level objectives: parking, coins, wood, sand dumping, and the traffic.</summary>
public class ObjectiveTests : HostTest
{
	/// <summary>
	/// Vehicle 1 is stored, so vehicles[0] is the active player vehicle.
	/// </summary>
	readonly LevelScene scene;

	public ObjectiveTests()
	{
		scene = StartLevel();
	}

	[Fact]
	public void ParkedBusTakesThePassengerAndCompletesTheLevel()
	{
		FinalPositionScript spot = LevelScene.Make<FinalPositionScript>("FinalPosition");
		// The spot sits at x 50, z 20, facing 90 degrees; parked vehicles are expected to take
		// exactly these values.
		spot.transform.position = new Vector3(50, 0, 20);
		spot.transform.eulerAngles = new Vector3(0, 90, 0);
		LevelScene.Make("Marker", spot.gameObject);
		GameObject arrow = LevelScene.Make("arrow", spot.gameObject);
		spot.Characters = LevelScene.Make("Characters", spot.gameObject, false);
		PassengerScript passenger = LevelScene.Make<PassengerScript>("Passenger", spot.Characters);
		SWS.splineMove walk = passenger.gameObject.AddComponent<SWS.splineMove>();
		walk.enabled = false;
		passenger.gameObject.AddComponent<Animator>();
		spot.Buses = new GameObject[4];
		spot.parkingImage = LevelScene.Make<Image>("ParkingImage");
		spot.parkingImage.fillAmount = 0;
		spot.MainCamera = LevelScene.Make("Main Camera");
		spot.ParkingCamera = LevelScene.Make("ParkingCamera", null, false);
		Engine.Tick(1 / 60f);
		GameObject bus = scene.vehicles[0];

		// Staying inside fills the parking image at about 1 per second, so it reads roughly 0.5
		// after 0.5 s. Leaving resets it to 0 and hides it.
		Trigger(spot, bus);
		LevelScene.Run(0.5f);
		Assert.InRange(spot.parkingImage.fillAmount, 0.4f, 0.6f);
		Trigger(spot, bus, "OnTriggerExit");
		Assert.Equal(0, spot.parkingImage.fillAmount);
		Assert.False(spot.parkingImage.gameObject.activeSelf);

		// A full second inside parks the bus. Every vehicle is snapped to the spot and made
		// kinematic, the parking camera replaces the main one, and the arrow hides.
		Trigger(spot, bus);
		LevelScene.Run(1.1f);
		Assert.All(scene.vehicles, v => {
			Assert.Equal((50f, 20f, 90f), (v.transform.position.x, v.transform.position.z, v.transform.eulerAngles.y));
			Assert.True(v.GetComponent<Rigidbody>().isKinematic);
		});
		Assert.False(spot.MainCamera.activeSelf);
		Assert.True(spot.ParkingCamera.activeSelf);
		Assert.False(arrow.activeSelf);
		// 1.5 s later the passenger starts walking: splineMove is enabled and the Animator's walk
		// flag is set.
		LevelScene.Run(1.5f);
		Assert.True(walk.enabled);
		Assert.True(passenger.GetComponent<Animator>().GetBool("walk"));
		Assert.False(scene.gameplay.GameCompleteDialog.activeSelf);

		// The passenger reaching the bus completes the level on the next frame, with the level 0
		// reward of 500.
		Trigger(passenger, bus);
		Engine.Tick(1 / 60f);
		Assert.True(scene.gameplay.GameCompleteDialog.activeSelf);
		Assert.Equal("500", scene.gameplay.RewardText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void CoinCountsForThePlayerOnly()
	{
		CoinScript coin = LevelScene.Make<CoinScript>("Coin");
		CoinScript second = LevelScene.Make<CoinScript>("Coin");
		coin.coinstext = second.coinstext = LevelScene.Make<Text>("CoinsText");
		Engine.Tick(1 / 60f);
		// A non-player object leaves the coin text unwritten.
		Trigger(coin, LevelScene.Make("Traffic car"));
		Assert.Null(coin.coinstext.text);
		// Each coin adds 500 to a total kept across coins and hides itself, giving 500 and then
		// 1000.
		Trigger(coin, scene.vehicles[0]);
		Assert.Equal("500", coin.coinstext.text);
		Assert.False(coin.gameObject.activeSelf);
		Trigger(second, scene.vehicles[0]);
		Assert.Equal("1000", coin.coinstext.text);
	}

	[Fact]
	public void HookCarriesOneWoodAtATimeAndThreeDropsWin()
	{
		WoodPickScript hook = LevelScene.Make<WoodPickScript>("Hook");
		GameObject[] wood = Enumerable.Range(1, 3).Select(i => LevelScene.Make("Wood" + i)).ToArray();
		foreach (GameObject w in wood) {
			w.tag = "Wood";
			Rigidbody body = w.AddComponent<Rigidbody>();
			body.isKinematic = true;
			body.useGravity = false;
		}
		GameObject dropZone = LevelScene.Make("WoodDrop");
		dropZone.tag = "WoodDrop";
		Engine.Tick(1 / 60f);

		// While the hook holds one wood, touching another is ignored, so the hook keeps exactly
		// one child.
		foreach (GameObject w in wood) {
			Trigger(hook, w);
			Trigger(hook, wood.First(other => other != w));
			Assert.Equal(new[] { w.transform }, new[] { hook.transform.GetChild(0) });
			Assert.Equal(1, hook.transform.childCount);
			// The drop zone releases the wood: it is unparented, gravity is on and it is no longer
			// kinematic.
			Trigger(hook, dropZone);
			Assert.Null(w.transform.parent);
			Assert.True(w.GetComponent<Rigidbody>().useGravity);
			Assert.False(w.GetComponent<Rigidbody>().isKinematic);
		}
		// After the third drop the game buttons hide at once, and the complete dialog follows
		// within 4.1 s.
		Assert.False(scene.gameplay.GameButtons[0].activeSelf);
		LevelScene.Run(4.1f);
		Assert.True(scene.gameplay.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void DumpedSandFillsTheSiteAndTheContainerEventWins()
	{
		PickSandScript bucket = LevelScene.Make<PickSandScript>("Bucket");
		bucket.sandTruck = LevelScene.Make("LoadedTruck");
		AnimationHandler crane = LevelScene.Make<AnimationHandler>("Crane");
		crane.ContainerAnim = LevelScene.Make<Animator>("Container");
		DropSandScript truck = LevelScene.Make<DropSandScript>("Truck");
		truck.FinalPos = LevelScene.Make("FinalPos");
		MeshRenderer finalSand = LevelScene.Make<MeshRenderer>("FinalSand", truck.FinalPos);
		truck.Particle = LevelScene.Make("Particle");
		truck.sandfill = LevelScene.Make("SandFill");
		truck.sandtruck = LevelScene.Make("TruckSand");
		Engine.Tick(1 / 60f);
		// FinalSand is switched off after the first frame so the asserts show each drop turning it
		// on.
		finalSand.enabled = false;

		// Each Sand1 piece shows on contact. The loaded truck and the particle stay on until the
		// tenth piece, then both turn off.
		for (int i = 1; i <= 10; i++) {
			MeshRenderer sand = LevelScene.Make<MeshRenderer>("Sand1-" + i);
			sand.enabled = false;
			sand.tag = "Sand1";
			Trigger(truck, sand.gameObject);
			Assert.True(sand.enabled);
			Assert.True(finalSand.enabled);
			Assert.Equal(i < 10, bucket.sandTruck.activeSelf);
			Assert.Equal(i < 10, truck.Particle.activeSelf);
		}
		GameObject sand2 = LevelScene.Make("Sand2");
		sand2.tag = "Sand2";
		// Sand2 enables the container animator and turns the particle back on.
		Trigger(truck, sand2);
		Assert.True(crane.ContainerAnim.enabled);
		Assert.True(truck.Particle.activeSelf);

		// The complete message scales SandFill to (2, 1.5, 2), hides the truck sand and the
		// particle, and leads to the complete dialog.
		truck.gameObject.SendMessage("complete");
		Assert.Equal((2f, 1.5f, 2f), (truck.sandfill.transform.localScale.x, truck.sandfill.transform.localScale.y, truck.sandfill.transform.localScale.z));
		Assert.False(truck.sandtruck.activeSelf);
		Assert.False(truck.Particle.activeSelf);
		LevelScene.Run(4.1f);
		Assert.True(scene.gameplay.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void TrafficCollidersSwitchOnAfterOneSecond()
	{
		EnableTrafficColliders traffic = LevelScene.Make<EnableTrafficColliders>("Traffic");
		traffic.trafficCars = new[] { LevelScene.Make<BoxCollider>("Car1"), LevelScene.Make<BoxCollider>("Car2") };
		foreach (BoxCollider box in traffic.trafficCars)
			box.enabled = false;
		// The traffic colliders stay off at 0.9 s and are all on by 1.1 s.
		LevelScene.Run(0.9f);
		Assert.All(traffic.trafficCars, box => Assert.False(box.enabled));
		LevelScene.Run(0.2f);
		Assert.All(traffic.trafficCars, box => Assert.True(box.enabled));
	}
}
