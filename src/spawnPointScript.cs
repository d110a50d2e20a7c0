/*
 * Each physics step, shows the plate sprite matching pooScript.plateNumber while
 * BirdMovement.loaded is true, and otherwise clears it.
 */
using UnityEngine;

public class spawnPointScript : MonoBehaviour {

	public Sprite plate1;
	public Sprite plate2;
	public Sprite plate3;
	public Sprite plate4;

	SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(BirdMovement.loaded){
			switch(pooScript.plateNumber){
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
		else{
			// A null sprite makes the renderer draw nothing.
			spriteRenderer.sprite = null;
		}
	}
}
