using UnityEngine;

public class startGroundMover : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Undoes the zero timeScale the start buttons set before loading a scene.
		Time.timeScale = 1;

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player == null){
			Debug.LogError ("Couldn't find an object with tag 'Player'!");
			return;
		}
	}

	// Update is called once per frame
	void Update () {
		float speed = 0.3f;
		// 0.3 units per second, slower than the title bird's 1.0.
		transform.position = transform.position + Vector3.right*speed*Time.deltaTime;
	}
}
