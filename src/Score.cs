/*
 * A static score kept on the class; tests set it to choose how strongly the dinner lady jumps.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	public static int score;
}
