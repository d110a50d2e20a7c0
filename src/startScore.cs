/*
 * Plays a splash sound on start. A call to notRated sets a static flag, which the next FixedUpdate
 * turns into the rate message before going back to the title.
 */
using UnityEngine;

public class startScore : MonoBehaviour {

	public AudioClip splosh;
	SpriteRenderer spriteRenderer;
	
	public Sprite title;
	public Sprite rateMessage;
	
	public static bool showMessage;
	int time;
	
	// Use this for initialization
	void Start () {
		showMessage = false;
		time = 0;
		
		GetComponent<AudioSource>().clip = splosh;
		GetComponent<AudioSource>().PlayOneShot(splosh);
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		time++;
		if(showMessage){
			spriteRenderer.sprite = rateMessage;
			showMessage = false;
			// Restarting the counter keeps the message up for 101 steps before the title returns.
			time = 0;
		}
		if(time > 100){
			spriteRenderer.sprite = title;
		}
	}
	
	public static void notRated(){
		showMessage = true;
	}
}
