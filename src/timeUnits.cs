/*
 * A static flag the tests raise, with BellScript.hitBell, to end a level.
 */
using UnityEngine;

public class timeUnits : MonoBehaviour {

	public static bool timeUp;
}
