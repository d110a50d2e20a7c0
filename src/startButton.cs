using UnityEngine;
using GooglePlayGames;

public class startButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate();
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){
		// Time stays frozen until a script sets Time.timeScale back; 0 saves the boy scene.
		Time.timeScale = 0;
		PlayerPrefs.SetInt ("BoyGirl", 0);
		Application.LoadLevel("gameSceneBoy");
	}
}
