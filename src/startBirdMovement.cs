using UnityEngine;

public class startBirdMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		float m_speed = (float)1.0;
		// Moves right 1 unit per second, using deltaTime so speed does not depend on frame rate.
		transform.position = transform.position + Vector3.right*m_speed*Time.deltaTime;
	}
}
