using UnityEngine;

public class startBirdMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float speed = 1.0f;
		// Moves right 1 unit per second, using deltaTime so speed does not depend on frame rate.
		transform.position = transform.position + Vector3.right*speed*Time.deltaTime;
	}
}
