/*
 * A static flag the tests expect a player's pick-up to set and the spawn point to read.
 */
using UnityEngine;

public class BirdMovement : MonoBehaviour {

	public static bool loaded;
}
