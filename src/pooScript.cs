/*
 * Gives each plate a random one of four sprites when it starts and records that choice in a shared
 * static index. A Player-tagged collider touching it destroys the pooPrefab object at once and
 * sets BirdMovement.loaded.
 */
using UnityEngine;

public class pooScript : MonoBehaviour {

	public GameObject pooPrefab;

	public Sprite plate1;
	public Sprite plate2;
	public Sprite plate3;
	public Sprite plate4;

	/// <summary>
	/// Static, so each new plate overwrites the last choice; spawnPointScript reads it to show the
	/// same sprite.
	/// </summary>
	public static int plateNumber;

	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();

		// Integer Range excludes the upper bound, giving 0 to 3 for the four cases.
		plateNumber = Random.Range(0,4);
		Destroy(pooPrefab, 5);//destroys the plate after 5 seconds
		switch(plateNumber){
		case 0:
			spriteRenderer.sprite = plate1;
			break;
		case 1:
			spriteRenderer.sprite = plate2;
			break;
		case 2:
			spriteRenderer.sprite = plate3;
			break;
		case 3:
			spriteRenderer.sprite = plate4;
			break;
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D collision){
		if(collision.gameObject.tag == "Player"){
			Destroy(pooPrefab, 0);
			BirdMovement.loaded = true;
		}
	}
}
