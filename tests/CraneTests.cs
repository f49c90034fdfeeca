/*
 * Checks the crane controls and the sand-loading objective on crane parts built here. Each button
 * pair is pressed, held for a number of 1/60 s frames and released through Hold. The test then
 * reads an element's local Euler angles or the animator bools and active flags the buttons change.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The crane's controls (AnimationHandler) and the crane-loading objective (PickSandScript).</summary>
public class CraneTests : HostTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets a fresh crane and bucket.
	/// </summary>
	readonly AnimationHandler crane;
	readonly PickSandScript bucket;

	public CraneTests()
	{
		crane = LevelScene.Make<AnimationHandler>("Crane");
		crane.CraneElements = Enumerable.Range(0, 5).Select(i => LevelScene.Make("CraneElement" + i)).ToArray();
		crane.ContainerAnim = LevelScene.Make<Animator>("Container");
		crane.Rope = LevelScene.Make<Animator>("Rope");
		// The rope animator starts disabled; RopeDownButtonClicked is expected to enable it.
		crane.Rope.enabled = false;
		crane.containerbtn1 = LevelScene.Make("ContainerButton");
		crane.containerbtn2 = LevelScene.Make("ContainerBackButton", null, false);
		// The bucket sits on element 3, the part the two bucket buttons turn.
		bucket = crane.CraneElements[3].AddComponent<PickSandScript>();
		bucket.sand = LevelScene.Make("BucketSand", null, false);
		bucket.sandTruck = LevelScene.Make("LoadedTruck", null, false);
	}

	/// <summary>
	/// By default the button is held for 4 s, which is 240 frames. Angles add up across calls on
	/// the same element.
	/// </summary>
	Vector3 Hold(Action down, Action up, int element, float seconds = 4)
	{
		down();
		LevelScene.Run(seconds);
		up();
		return crane.CraneElements[element].transform.localEulerAngles;
	}

	[Fact]
	public void CranePartsTurnWhileHeldAndStopInsideTheirWindows()
	{
		Engine.Tick(1 / 60f);
		Assert.InRange(Hold(crane.CraneLeftBtnDown, crane.CraneLeftBtnUp, 0, 1).x, 29, 31);
		// Element 0 reaches about 30 after 1 s left, then about 15 after 0.5 s right. Element 4
		// reaches 30, then 330 (that is, -30) after 2 s right.
		Assert.InRange(Hold(crane.CraneRightBtnDown, crane.CraneRightBtnUp, 0, 0.5f).x, 14, 16);
		Assert.InRange(Hold(crane.HookeCraneLeftBtnDown, crane.HookeCraneLeftBtnUp, 4, 1).y, 29, 31);
		Assert.InRange(Hold(crane.HookeCraneRightBtnDown, crane.HookeCraneRightBtnUp, 4, 2).y, 329, 331);

		// A 4 s hold must stop each part inside its window, for example 50 to 60 down and back to
		// 350 to 359 up.
		Assert.InRange(Hold(crane.CraneDownBtnDown, crane.CraneDownBtnUp, 1).z, 50, 60);
		Assert.InRange(Hold(crane.CraneUPBtnDown, crane.CraneUPBtnUp, 1).z, 350, 359);
		Assert.InRange(Hold(crane.CraneDown1BtnDown, crane.CraneDown1BtnUp, 2).z, 50, 60);
		Assert.InRange(Hold(crane.CraneUP1BtnDown, crane.CraneUP1BtnUp, 2).z, 340, 350);
		Assert.InRange(Hold(crane.CraneBucket1BtnDown, crane.CraneBucket1BtnUp, 3).z, 179, 190);
		Assert.InRange(Hold(crane.CraneBucketBtnDown, crane.CraneBucketBtnUp, 3).z, 280, 291);
	}

	[Fact]
	public void ThreeBucketsOfSandLoadTheTruckAndCompleteTheLevel()
	{
		LevelScene scene = StartLevel();
		GameObject pile = LevelScene.Make("Pile"), drop = LevelScene.Make("Truck");
		pile.tag = "Sand";
		drop.tag = "SandDrop";
		Engine.Tick(1 / 60f);

		// Each load must show the bucket's sand after the pick, hide it after the drop and raise
		// countdrop to the load number. The truck appears only on the third load.
		for (int load = 1; load <= 3; load++) {
			Trigger(bucket, pile);
			Hold(crane.CraneBucket1BtnDown, crane.CraneBucket1BtnUp, 3);
			Assert.True(bucket.sand.activeSelf);
			Trigger(bucket, drop);
			Hold(crane.CraneBucketBtnDown, crane.CraneBucketBtnUp, 3);
			Assert.False(bucket.sand.activeSelf);
			Assert.Equal(load, PickSandScript.countdrop);
			Assert.Equal(load == 3, bucket.sandTruck.activeSelf);
		}
		LevelScene.Run(4.1f);
		Assert.True(scene.gameplay.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void ContainerAndRopeButtonsDriveTheirAnimators()
	{
		Engine.Tick(1 / 60f);
		Assert.False(crane.ContainerAnim.enabled);
		crane.ContainerAnimBtnClicked();
		Assert.True(crane.ContainerAnim.enabled);
		Assert.False(crane.containerbtn1.activeSelf);
		Assert.True(crane.containerbtn2.activeSelf);

		crane.ContainerAnimDisabledBtnClicked();
		Assert.True(crane.containerbtn1.activeSelf);
		Assert.False(crane.containerbtn2.activeSelf);
		Assert.True(crane.ContainerAnim.GetBool("isback"));
		// The container animator stays enabled at 1.4 s and must be off by 1.6 s, with isback
		// cleared and isback2 set.
		LevelScene.Run(1.4f);
		Assert.True(crane.ContainerAnim.enabled);
		LevelScene.Run(0.2f);
		Assert.False(crane.ContainerAnim.enabled);
		Assert.False(crane.ContainerAnim.GetBool("isback"));
		Assert.True(crane.ContainerAnim.GetBool("isback2"));

		crane.RopeDownButtonClicked();
		Assert.True(crane.Rope.enabled);
		Assert.True(crane.Rope.GetBool("isup"));
		Assert.False(crane.Rope.GetBool("isdown"));
		crane.RopeupButtonClicked();
		Assert.True(crane.Rope.GetBool("isdown"));
		Assert.False(crane.Rope.GetBool("isup"));
	}
}
