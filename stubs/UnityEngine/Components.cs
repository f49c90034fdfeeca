// Stand-in for the Unity engine: the built-in components, materials, saved preferences and scene
// loading that the game's scripts use. Nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Here isPlaying stays true until Stop is called, while in Unity it also turns false when
		/// the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// useGravity is only stored. Nothing here applies gravity or moves the body by its
		/// velocity, unlike Unity's physics.
		/// </summary>
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;

		// A continuous force on a body of mass 1, over this step.
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material own;

		// The renderer's own copy, made on first use, as Unity does.
		public Material material
		{
			get { return own ??= sharedMaterial = new Material(sharedMaterial); }
			set { own = sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class ParticleRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Material source = null)
		{
			if (source != null)
				colors = new Dictionary<string, Color>(source.colors);
		}

		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { return colors.GetValueOrDefault(name); }
	}

	public class LensFlare : Behaviour { }

	public class Sprite : Object { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// Values live only in memory for this process, whereas Unity writes them to disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	// Scenes are not written here: a load is recorded and logged, and nothing is loaded.
	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			MonoBehaviour.print("LoadLevel " + name);
			loadedLevelName = name;
		}

		public static void LoadLevel(int index)
		{
			MonoBehaviour.print("LoadLevel " + index);
			loadedLevel = index;
		}
	}
}
