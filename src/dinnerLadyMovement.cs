using UnityEngine;

/// <summary>
/// Animator and flags are static so the static hit, missed and thrown calls can reach them, which
/// allows one dinner lady per scene.
/// </summary>
public class dinnerLadyMovement : MonoBehaviour {

	public AudioClip ladyJumpSound;

	public static Animator animator;

	static int extraForce = 0;

	int count = 0;

	public static bool touchingGround = false;
	public static bool firstJump = false;//first jump of the level has been done
	public static bool landed = false;
	public static bool jumpWhenThrows = false;//when jumpWhenThrows is true, jump when a plate is thrown //**this is the jumping switch**
	// Use this for initialization
	void Start () {
		// Statics keep their values across scene loads, so every level start resets them here.
		landed = false;
		firstJump = true;
		jumpWhenThrows = false;
		extraForce = 0;
		count = 0;
		touchingGround = true;
		animator = transform.GetComponentInChildren<Animator> ();
		if(animator == null){
			Debug.LogError("Didn't find animator!");
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		count++;
		//lady's time up animation. 2 animations according to whether the player scored any points or not
		if(BellScript.hitBell || timeUnits.timeUp){
			if(Score.score > 0){//player got points
				animator.SetTrigger("TimeUp");
			}
			else{//player didn't get points
				animator.SetTrigger("TimeUpNotHit");
			}
		}
		else if(jumpWhenThrows && touchingGround && count > 25){
			count = 0;

			if(firstJump){//it's the first time lady has tried jumping
				// The int Range excludes 3, so two of the three outcomes jump and the first jump
				// happens two times in three.
				switch(Random.Range(0,3)){
				case 0://jump
					GetComponent<Rigidbody2D>().AddForce(Vector2.up*280);
					touchingGround = false;
					animator.SetBool("Jumps",true);
					
					//audio
					GetComponent<AudioSource>().clip = ladyJumpSound;
					GetComponent<AudioSource>().PlayOneShot(ladyJumpSound);
					
					landed = true;
					break;
				case 1://stand still
					break;
				case 2://jump
					GetComponent<Rigidbody2D>().AddForce(Vector2.up*280);
					touchingGround = false;
					animator.SetBool("Jumps",true);
					
					//audio
					GetComponent<AudioSource>().clip = ladyJumpSound;
					GetComponent<AudioSource>().PlayOneShot(ladyJumpSound);
					
					landed = true;
					break;
				}
				// Cleared even when she stood still, so the next throw always jumps.
				firstJump = false;
			}
			else{//not the first time
				// extraForce keeps growing until hit() resets it, so each jump is stronger. At score 3
				// the forces are 220, 240, 260.
				if(Score.score <= 2){
					extraForce += 16;
				}else if(Score.score > 2 && Score.score <= 4){
					extraForce += 20;
				}else if(Score.score > 4 && Score.score <= 6){
					extraForce += 24;
				}else if(Score.score > 6 && Score.score <= 8){
					extraForce += 28;
				}else if(Score.score > 8 && Score.score <= 10 && Score.score <= 998){
					extraForce += 30;
				}else{
					extraForce += 50;
				}
				
				GetComponent<Rigidbody2D>().AddForce(Vector2.up*(200+extraForce));
				touchingGround = false;
				animator.SetBool("Jumps",true);
				
				//audio
				GetComponent<AudioSource>().clip = ladyJumpSound;
				GetComponent<AudioSource>().PlayOneShot(ladyJumpSound);
				
				landed = true;
			}
		}
		else if(count%200 == 0 && touchingGround){
			animator.SetTrigger("Missed");
		}
	}
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "ground"){
			animator.SetBool("Jumps",false);
			touchingGround = true;
			// Restarting count here makes the 25-step wait run from the landing.
			if(landed){
				count = 0;
				landed = false;
			}
		}
	}
	public static void hit(){
		jumpWhenThrows = false;
		if(touchingGround){//got hit with a plate
			animator.SetTrigger("Hit");
		}
		else{//got hit while in the air
			animator.SetTrigger("JumpHit");
		}
		// Resetting extraForce and firstJump makes the next throw start again from the weak random
		// first jump.
		extraForce = 0;
		firstJump = true;
	}
	public static void missed(){
		if(touchingGround){//dinner lady missed
			animator.SetTrigger("Missed");
		}
		else{//dinner lady jumped and missed plate, same animation as if she stood still
			animator.SetTrigger("JumpNotHit");
		}
	}
	public static void thrown(){
		jumpWhenThrows = true;
	}
}
