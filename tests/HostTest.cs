using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, cleared preferences, no ad ready and time at 0; what the
/// game prints (the ads it asks for, the scenes it loads) is kept in log.
/// </summary>
public abstract class HostTest
{
	protected readonly StringWriter log = new StringWriter();

	protected HostTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Advertisement.isReady = false;
		System.Console.SetOut(log);
	}

	protected int Logged(string line)
	{
		return log.ToString().Split(line).Length - 1;
	}

	/// <summary>The level scene with CurrentLevel and SelectedBus stored, after its first frame.</summary>
	protected static LevelScene StartLevel(int level = 0, int bus = 1)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetInt("SelectedBus", bus);
		LevelScene scene = new LevelScene();
		Engine.Tick(1 / 60f);
		return scene;
	}

	protected static void Trigger(Component target, GameObject other, string message = "OnTriggerEnter")
	{
		target.gameObject.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
	}
}
