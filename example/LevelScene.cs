/*
 * Builds in code the object tree a level needs and steps its frames. Make creates a named object
 * at the root or under a parent, active or not, and Make<T> adds one component to it; MakeChildren
 * adds numbered children. The constructor wires the results into a GameplayScript's fields, and
 * Run drives Engine.Tick in 1/60 s frames. Banner and Sound look objects up by name afterwards.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part, which the engine does from a scene file: lays out objects and runs frames. The
/// level scene holds what GameplayScript's fields and look-ups need.
/// </summary>
public class LevelScene
{
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		// With no parent the object is a root, so whether it is active depends on its own flag
		// alone.
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	public static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Children are named by suffix: MakeChildren("MixerBtns", 4) gives MixerBtns0 to MixerBtns3
	/// under MixerBtns, all with the same active flag.
	/// </summary>
	public static GameObject MakeChildren(string name, int count, bool active = true)
	{
		GameObject g = Make(name);
		for (int i = 0; i < count; i++)
			Make(name + i, g, active);
		return g;
	}

	/// <summary>Runs frames of 1/60 s for the given time.</summary>
	public static void Run(float seconds)
	{
		// The frame count is seconds times 60, rounded: Run(1.9f) gives 114 frames, Run(0.5f)
		// gives 30, and Run(0) runs none.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Tick(1 / 60f);
	}

	public readonly GameplayScript gameplay;
	public readonly GameObject[] vehicles;

	public LevelScene()
	{
		gameplay = Make<GameplayScript>("Gameplay");
		gameplay.vehiclespos = Make("Cars");
		// Vehicle1 to Vehicle4 start inactive under Cars, so SelectedBus n matches vehicles[n -
		// 1]. Each vehicle gets four children named like Vehicle1-0.
		vehicles = Enumerable.Range(1, 4).Select(i => Make("Vehicle" + i, gameplay.vehiclespos, false)).ToArray();
		foreach (GameObject v in vehicles) {
			v.tag = "Player";
			v.AddComponent<EVP.VehicleController>();
			v.AddComponent<BoxCollider>();
			v.AddComponent<Rigidbody>();
			for (int i = 0; i < 4; i++)
				Make(v.name + "-" + i, v);
		}
		gameplay.Vehicles = vehicles;
		gameplay.Levels = Enumerable.Range(1, 10).Select(i => Make("Level" + i, null, false)).ToArray();
		// Ten start positions along x, from 0 to 900 in steps of 100, one for each of the ten
		// inactive levels.
		gameplay.positions = Enumerable.Range(0, 10).Select(i => new Vector3(i * 100, 0, 0)).ToArray();
		Make<EVP.VehicleCameraController>("EVP camera");
		Make<EVP.VehicleStandardInput>("EVP input");
		Make<GoogleMobileAdsDemoScript>("Ads");

		gameplay.CraneBtns = MakeChildren("CraneBtns", 2);
		gameplay.MixerBtns = MakeChildren("MixerBtns", 4);
		gameplay.BtnOn = Make("BtnOn");
		gameplay.BtnOFF = Make("BtnOFF");
		gameplay.GameButtons = new[] { Make("PauseButton"), gameplay.CraneBtns, gameplay.MixerBtns };
		gameplay.TimeText = Make<Text>("TimeText");
		gameplay.leveltext = Make<Text>("LevelText");
		gameplay.objectivetext = Make<Text>("ObjectiveText");
		gameplay.RewardText = Make<Text>("RewardText");
		gameplay.GameCompleteDialog = Make("GameCompleteDialog", null, false);
		gameplay.GameCompleteDialog.AddComponent<GameCompleteScript>();
		gameplay.GameFailDialog = Make("GameFailDialog", null, false);
		gameplay.GameFailDialog.AddComponent<GameFailScript>();
		gameplay.pausedialouge = Make("PauseDialog", null, false);
		gameplay.GPsound = Make("GPSound", null, false);
		gameplay.GPsound.AddComponent<AudioSource>();
		Make<AudioSource>("LevelFailsound");
		Make<AudioSource>("LevelCompleteSound");
		Make<AudioSource>("buttonclick");
		Image wait = Make<Image>("please wait");
		wait.enabled = false;
		Make("please wait child", wait.gameObject, false);
		Make<Text>("LevelEnd").enabled = false;
		Make<Text>("LevelFailed").enabled = false;
		gameplay.particle = Make("Particle", null, false);
		gameplay.particle.AddComponent<ParticleRenderer>();
		gameplay.sandpart = new[] { new Material(), new Material() };
		gameplay.mixture = Make("Mixture");
	}

	public Text Banner(string name)
	{
		// Find returns only active objects. A missing or inactive name therefore gives null, and
		// this throws a NullReferenceException.
		return GameObject.Find(name).GetComponent<Text>();
	}

	public AudioSource Sound(string name)
	{
		return GameObject.Find(name).GetComponent<AudioSource>();
	}
}
