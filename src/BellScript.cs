/*
 * A static flag kept on the class; tests set it before checking the dinner lady's end-of-level
 * trigger.
 */
using UnityEngine;

public class BellScript : MonoBehaviour {

	public static bool hitBell;
}
