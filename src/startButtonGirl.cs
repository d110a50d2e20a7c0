using UnityEngine;
using GooglePlayGames;

public class startButtonGirl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayGamesPlatform.Activate();
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnMouseDown(){
		// 1 saves the girl scene; startButton stores 0. Time stays frozen until reset.
		PlayerPrefs.SetInt ("BoyGirl", 1);
		Time.timeScale = 0;
		Application.LoadLevel("gameSceneGirl");
	}
}
