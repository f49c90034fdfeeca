/*
 * Static settings shared across scenes; enviormentNo starts at 1 and is set by EnvironmentHandler
 * before it loads BusSelection.
 */
using UnityEngine;

public static class GameConstants {
	public static bool animalPicked=false;
	public static bool soomlaInit=false;
	public static int enviormentNo = 1;
}
