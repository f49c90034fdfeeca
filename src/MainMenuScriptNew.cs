/*
 * Holds one static sound switch that any script reads or sets.
 */
using UnityEngine;

public class MainMenuScriptNew : MonoBehaviour {

	public static bool isSoundOn;
}
