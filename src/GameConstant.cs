/*
 * Holds one static flag, soomlaInit, which starts false, and has no other members.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {
	public static bool soomlaInit=false;
}
