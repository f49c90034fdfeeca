/*
 * Checks the camera, pointer, ball and effect scripts by building only the objects each one
 * touches with LevelScene. Each test sets the script fields before the first Engine.Tick, which
 * runs Awake and Start. It then steps frames and reads back transforms, material colours and
 * enabled flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Cameras, pointer, ball and the light and colour effects.</summary>
public class CameraEffectTests : HostTest
{
	[Fact]
	public void LookAtCameraTurnsDampedWhenSmoothAndAtOnceOtherwise()
	{
		Transform target = LevelScene.Make("Target").transform;
		target.position = new Vector3(10, 0, 0);
		smoothcamera smooth = LevelScene.Make<smoothcamera>("SmoothCamera");
		smoothcamera direct = LevelScene.Make<smoothcamera>("DirectCamera");
		// Both cameras watch a target at x = 10. Only the direct one has smoothing turned off, so
		// after one frame it must already be at 270, while the smooth one has moved only 5 to 15
		// degrees.
		smooth.target = direct.target = target;
		direct.smooth = false;

		Engine.Tick(1 / 60f);
		Assert.InRange(smooth.transform.eulerAngles.y, 5, 15);
		Assert.InRange(direct.transform.eulerAngles.y, 269.9f, 270.1f);
		LevelScene.Run(2);
		Assert.InRange(smooth.transform.eulerAngles.y, 89.9f, 90.1f);
	}

	[Fact]
	public void CarPointerFollowsTheSelectedCarAtItsOwnHeight()
	{
		// SelectedBus 2 corresponds to GetChild(1). The pointer is expected to take that child's x
		// and z, (5, 7), and its 45 degree heading, but keep its own height of 10.
		PlayerPrefs.SetInt("SelectedBus", 2);
		GameObject cars = LevelScene.MakeChildren("Cars", 4);
		Transform car = cars.transform.GetChild(1);
		car.position = new Vector3(5, 3, 7);
		car.eulerAngles = new Vector3(0, 45, 0);
		CarPointerScript pointer = LevelScene.Make<CarPointerScript>("Pointer");
		pointer.transform.position = new Vector3(0, 10, 0);

		Engine.Tick(1 / 60f);
		Assert.Equal((5f, 10f, 7f), (pointer.transform.position.x, pointer.transform.position.y, pointer.transform.position.z));
		Assert.InRange(pointer.transform.eulerAngles.y, 44.9f, 45.1f);
	}

	[Fact]
	public void BallCameraStartsAtTheBallAndTheButtonsPushAndTurnIt()
	{
		Camera camera = LevelScene.Make<Camera>("Main Camera");
		// The stub's Camera.main finds a camera only through the MainCamera tag, so without the
		// tag the camera would not be found.
		camera.tag = "MainCamera";
		CamTransformScript cameraMount = LevelScene.Make<CamTransformScript>("CameraMount");
		BallMoveScript controls = LevelScene.Make<BallMoveScript>("Controls");
		controls.ball = LevelScene.Make<Rigidbody>("Ball");
		controls.speed = 100;
		cameraMount.Ball = controls.ball.gameObject;
		// CameraPoint is a child of the ball, and the camera is expected at its position (1, 2, 3)
		// after the first frame.
		LevelScene.Make("CameraPoint", cameraMount.Ball).transform.position = new Vector3(1, 2, 3);

		Engine.Tick(1 / 60f);
		Assert.Equal((1f, 2f, 3f), (camera.transform.position.x, camera.transform.position.y, camera.transform.position.z));
		controls.forwardButtonDown();
		LevelScene.Run(1);
		controls.forwardButtonUp();
		float speed = controls.ball.velocity.z;
		Assert.True(speed > 0);
		LevelScene.Run(1);
		// The stub Rigidbody has no drag, so an unchanged z velocity after a further second shows
		// that releasing the button stopped adding force.
		Assert.Equal(speed, controls.ball.velocity.z);
		controls.rightButtonDown();
		LevelScene.Run(1);
		Assert.InRange(controls.ball.transform.eulerAngles.x, 19.5f, 20.5f);
	}

	[Fact]
	public void EmissionGlowsYellowOnItsOwnMaterialAndTheRoadAlternates()
	{
		Renderer ball = LevelScene.Make<MeshRenderer>("Ball");
		// The renderer's material getter copies sharedMaterial on first use. The glow must
		// therefore land on that copy, and the shared material must keep no emission colour.
		Material shared = ball.sharedMaterial = new Material();
		ball.gameObject.AddComponent<EmissionScript>();
		EmissionScriptRoad road = LevelScene.Make<EmissionScriptRoad>("Road");
		road.BallMat = new Material();

		Engine.Tick(1 / 60f);
		Assert.Equal(Color.yellow, ball.material.GetColor("_EmissionColor"));
		Assert.Equal(default(Color), shared.GetColor("_EmissionColor"));
		LevelScene.Run(1.9f);
		Color toYellow = road.BallMat.GetColor("_EmissionColor");
		// A green above yellow's 0.92 with blue under 0.1 is expected after 114 frames; a second
		// later blue must exceed green and green must have fallen.
		Assert.True(toYellow.g > 1 && toYellow.b < 0.1f);
		LevelScene.Run(1);
		Color toMagenta = road.BallMat.GetColor("_EmissionColor");
		Assert.True(toMagenta.b > toMagenta.g && toMagenta.g < toYellow.g);
	}

	[Fact]
	public void LightsFlashBlueTwiceThenRedTwiceAndFlamesCycle()
	{
		LensFlayerHandlerScript lights = LevelScene.Make<LensFlayerHandlerScript>("Lights");
		lights.car1BL = LevelScene.Make<LensFlare>("Blue");
		lights.car1RL = LevelScene.Make<LensFlare>("Red");
		lights.car1BL.enabled = lights.car1RL.enabled = false;
		string seen = "";
		// 78 frames of 1/60 s make 1.3 s. seen gains a letter only when the state changes, so it
		// records the order of flashes: B for blue, R for red, - for neither.
		for (int frame = 0; frame < 78; frame++) {
			Engine.Tick(1 / 60f);
			string state = lights.car1BL.enabled ? "B" : lights.car1RL.enabled ? "R" : "-";
			if (!seen.EndsWith(state))
				seen += state;
		}
		Assert.StartsWith("B-B-R-R-B", seen);

		FlameAnimation flame = LevelScene.Make<FlameAnimation>("Flame");
		flame.Flame = LevelScene.Make<Image>("FlameImage");
		Sprite[] sprites = { flame.flame1 = new Sprite(), flame.flame2 = new Sprite(), flame.flame3 = new Sprite(), flame.flame4 = new Sprite() };
		// The first 0.03 s tick runs Start. After that, steps 0 to 3 must show flame1 to flame4,
		// step 4 hides the image, and step 5 starts again at flame1.
		Engine.Tick(0.03f);
		for (int step = 0; step < 11; step++) {
			Engine.Tick(0.03f);
			Assert.Equal(step % 5 != 4, flame.Flame.enabled);
			if (step % 5 != 4)
				Assert.Same(sprites[step % 5], flame.Flame.sprite);
		}
	}

	[Fact]
	public void CollisionIsPrinted()
	{
		CollisionDetection body = LevelScene.Make<CollisionDetection>("Body");
		// SendMessage passes the Collision to OnCollisionEnter, and exactly one "Colliding" line
		// must be logged.
		body.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.Equal(1, Logged("Colliding"));
	}
}
