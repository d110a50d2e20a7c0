/*
 * Runs each script on small scenes built from the UnityEngine stub, sends it engine messages
 * through SendMessage, and checks what the stub records: clips played, sprites shown, forces,
 * animator triggers and bools, destroy delays, PlayerPrefs and the loaded level. xUnit makes a new
 * instance for every test, so the constructor empties the scene and resets the time scale each
 * time. The tests that read the scripts' static fields, such as BirdMovement.loaded, Score.score
 * and dinnerLadyMovement's, set them first. Lady, Jump and Land build a dinner lady and take her
 * through a throw, the wait and a landing.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so all tests are one class and run one at a time.
public class GameTests {

	public GameTests(){
		// Clearing GameObject.all stops FindGameObjectWithTag from finding objects left by an
		// earlier test, and the start buttons leave the time scale at 0.
		Application.LoadLevel("test");//an empty scene
		Time.timeScale = 1;
	}

	/// <summary>
	/// Unlike the start program's Send, this reaches only the one script's own object, as many
	/// times as asked.
	/// </summary>
	static void Send(Component script, string message, int times = 1){
		for(int i = 0; i < times; i++){
			script.gameObject.SendMessage(message);
		}
	}

	static GameObject Tagged(string tag){
		return new GameObject(tag) { tag = tag };
	}

	/// <summary>
	/// Sets the public fields plate1 to plate4 by reflection, so one helper serves both pooScript
	/// and spawnPointScript, and returns the four sprites in that order.
	/// </summary>
	static Sprite[] Plates(Component script){
		Sprite[] plates = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		for(int i = 0; i < 4; i++){
			script.GetType().GetField("plate" + (i + 1)).SetValue(script, plates[i]);
		}
		return plates;
	}

	[Fact]
	public void TitlePlaysSploshAndShowsTheRateMessageForAbout100Steps(){
		GameObject title = new GameObject("title");
		SpriteRenderer renderer = title.AddComponent<SpriteRenderer>();
		AudioSource audio = title.AddComponent<AudioSource>();
		startScore script = title.AddComponent<startScore>();
		(script.splosh, script.title, script.rateMessage) = (new AudioClip(), new Sprite(), new Sprite());
		Send(script, "Start");
		Assert.Same(script.splosh, audio.played.Single());
		// After notRated, the test expects 101 FixedUpdate steps to still show the rate message
		// and the 102nd to bring back the title sprite.
		startScore.notRated();
		Send(script, "FixedUpdate", 101);
		Assert.Same(script.rateMessage, renderer.sprite);
		Send(script, "FixedUpdate");
		Assert.Same(script.title, renderer.sprite);
	}

	[Theory]
	[InlineData(false, 0, "gameSceneBoy")]
	[InlineData(true, 1, "gameSceneGirl")]
	public void StartButtonFreezesTimeSavesTheChoiceAndLoadsItsScene(bool girl, int boyGirl, string level){
		// Storing the opposite value first makes the assertion show that the click itself wrote
		// BoyGirl: for the girl row, 0 is stored and 1 is expected.
		PlayerPrefs.SetInt("BoyGirl", 1 - boyGirl);
		GameObject button = new GameObject("button");
		Component script = girl ? button.AddComponent<startButtonGirl>() : button.AddComponent<startButton>();
		Send(script, "Start");
		Send(script, "OnMouseDown");
		Assert.Equal((0f, boyGirl, level), (Time.timeScale, PlayerPrefs.GetInt("BoyGirl"), Application.loadedLevelName));
	}

	[Fact]
	public void BirdMovesRightOneUnitPerSecondOfScaledTime(){
		startBirdMovement bird = new GameObject("bird").AddComponent<startBirdMovement>();
		Time.timeScale = 0.5f;
		// 100 frames of 0.02 s make 2 s, which at time scale 0.5 is 1 s of scaled time, so x
		// should be 1 to three decimals.
		Send(bird, "Update", 100);//2 s, 1 s scaled
		Assert.Equal(1, bird.transform.position.x, 3);
	}

	[Fact]
	public void LevelStartUnfreezesTimeMovesTheGroundAndLogsAnErrorWithoutPlayer(){
		startGroundMover mover = new GameObject("ground mover").AddComponent<startGroundMover>();
		// The stub's Debug.LogError writes to Console.Error, so it is swapped for a StringWriter
		// and put back before the assertions.
		TextWriter stderr = System.Console.Error;
		StringWriter log = new StringWriter();
		System.Console.SetError(log);
		Send(mover, "Start");
		System.Console.SetError(stderr);
		Assert.Contains("Couldn't find an object with tag 'Player'!", log.ToString());
		Tagged("Player");
		Time.timeScale = 0;
		// Started again with a Player present and time frozen, the mover is expected to set the
		// time scale to 1. After that, 50 frames of 0.02 s make 1 s, and x 0.3 means 0.3 units per
		// second.
		Send(mover, "Start");
		Send(mover, "Update", 50);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.3, mover.transform.position.x, 3);
	}

	[Fact]
	public void PlateShowsItsNumberedSpriteAndOnlyThePlayerPicksItUp(){
		GameObject plate = new GameObject("plate");
		SpriteRenderer renderer = plate.AddComponent<SpriteRenderer>();
		pooScript poo = plate.AddComponent<pooScript>();
		Sprite[] plates = Plates(poo);
		poo.pooPrefab = plate;
		// The plate number is random, so Start runs 40 times and each time the sprite must match
		// pooScript.plateNumber; each run also adds a destroy delay.
		for(int i = 0; i < 40; i++){
			Send(poo, "Start");
			Assert.Same(plates[pooScript.plateNumber], renderer.sprite);
		}
		BirdMovement.loaded = false;
		// A ground collider must leave loaded false; only the Player's collider sets it.
		plate.SendMessage("OnTriggerEnter2D", Tagged("ground").AddComponent<Collider2D>());
		Assert.False(BirdMovement.loaded);
		plate.SendMessage("OnTriggerEnter2D", Tagged("Player").AddComponent<Collider2D>());
		Assert.True(BirdMovement.loaded);
		// Forty delays of 5, one per Start, then a delay of 0 added by the player's pick-up.
		Assert.Equal(Enumerable.Repeat(5f, 40).Append(0), plate.destroyDelays);
	}

	[Fact]
	public void SpawnPointShowsTheCarriedPlateOnlyWhileLoaded(){
		GameObject point = new GameObject("spawn point");
		SpriteRenderer renderer = point.AddComponent<SpriteRenderer>();
		spawnPointScript spawn = point.AddComponent<spawnPointScript>();
		Sprite[] plates = Plates(spawn);
		Send(spawn, "Start");
		BirdMovement.loaded = true;
		for(int n = 0; n < 4; n++){
			// plateNumber picks which of the four sprites the loaded spawn point must show.
			pooScript.plateNumber = n;
			Send(spawn, "FixedUpdate");
			Assert.Same(plates[n], renderer.sprite);
		}
		BirdMovement.loaded = false;
		Send(spawn, "FixedUpdate");
		Assert.Null(renderer.sprite);
	}

	// A dinner lady at this score, past her random first jump when thrown is set.
	static dinnerLadyMovement Lady(int score, bool thrown = true){
		GameObject g = new GameObject("dinner lady");
		g.AddComponent<Animator>();
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<AudioSource>();
		dinnerLadyMovement lady = g.AddComponent<dinnerLadyMovement>();
		lady.ladyJumpSound = new AudioClip();
		// The statics are set after Start, so values Start may set are overwritten. With thrown,
		// firstJump is cleared before thrown() so the random first jump doesn't apply.
		Send(lady, "Start");
		(Score.score, BellScript.hitBell, timeUnits.timeUp) = (score, false, false);
		if(thrown){
			dinnerLadyMovement.firstJump = false;
			dinnerLadyMovement.thrown();
		}
		return lady;
	}

	static void Land(dinnerLadyMovement lady, string tag){
		lady.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Tagged(tag) });
	}

	// Waits out the 25 steps, tries a jump and lands.
	static void Jump(dinnerLadyMovement lady){
		// 26 steps: the 25 of waiting, in which no force is expected, and one in which she jumps.
		Send(lady, "FixedUpdate", 26);
		Land(lady, "ground");
	}

	static float[] Forces(dinnerLadyMovement lady){
		// Only the vertical part of each force is compared.
		return lady.GetComponent<Rigidbody2D>().forces.Select(f => f.y).ToArray();
	}

	[Fact]
	public void ThrownPlateMakesHerJumpAfterTheWaitAndOnlyGroundLandsHer(){
		dinnerLadyMovement lady = Lady(0);
		Send(lady, "FixedUpdate", 25);
		Assert.Empty(Forces(lady));
		Send(lady, "FixedUpdate");
		Assert.Same(lady.ladyJumpSound, lady.GetComponent<AudioSource>().played.Single());
		Assert.True(dinnerLadyMovement.animator.bools["Jumps"]);
		Land(lady, "wall");
		Assert.False(dinnerLadyMovement.touchingGround);
		Land(lady, "ground");
		Assert.True(dinnerLadyMovement.touchingGround);
		Assert.False(dinnerLadyMovement.animator.bools["Jumps"]);
	}

	[Theory]
	[InlineData(2, 216, 232, 248)]
	[InlineData(3, 220, 240, 260)]
	[InlineData(5, 224, 248, 272)]
	[InlineData(7, 228, 256, 284)]
	[InlineData(10, 230, 260, 290)]
	[InlineData(11, 250, 300, 350)]
	public void EachJumpIsStrongerByTheScoresBand(int score, float first, float second, float third){
		// Each row expects jumps of 200 plus a step per jump that grows with the score: score 2
		// gives 216, 232, 248 (16 each), and score 11 gives 250, 300, 350 (50 each).
		dinnerLadyMovement lady = Lady(score);
		Jump(lady);
		Jump(lady);
		Jump(lady);
		Assert.Equal(new[]{ first, second, third }, Forces(lady));
	}

	[Fact]
	public void HitStartsAgainFromAFirstJumpOf280OrNoneThenAlwaysJumps(){
		dinnerLadyMovement lady = Lady(3);
		Jump(lady);
		// The first jump after a hit is random, so 20 rounds check that it is either 280 followed
		// by 220, or 220 alone, appended to the forces before.
		for(int i = 0; i < 20; i++){
			dinnerLadyMovement.hit();
			dinnerLadyMovement.thrown();
			string before = string.Join(" ", Forces(lady));
			Jump(lady);
			Jump(lady);
			Assert.Matches("^" + before + "( 280)? 220$", string.Join(" ", Forces(lady)));
		}
	}

	[Fact]
	public void HitAndMissedReactOnTheGroundAndInTheAir(){
		// On the ground, hit and missed are expected to give Hit and Missed; in the air, JumpHit
		// and JumpNotHit.
		Lady(0, false);
		dinnerLadyMovement.hit();
		dinnerLadyMovement.missed();
		dinnerLadyMovement.touchingGround = false;
		dinnerLadyMovement.hit();
		dinnerLadyMovement.missed();
		Assert.Equal(new[]{ "Hit", "Missed", "JumpHit", "JumpNotHit" }, dinnerLadyMovement.animator.triggers);
	}

	[Theory]
	[InlineData(true, false, 1, "TimeUp")]
	[InlineData(false, true, 0, "TimeUpNotHit")]
	public void EndOfLevelShowsWhetherThePlayerScored(bool hitBell, bool timeUp, int score, string trigger){
		// With the bell hit and a score of 1 the trigger is expected to be TimeUp; with time up
		// and no score, TimeUpNotHit.
		dinnerLadyMovement lady = Lady(score);
		(BellScript.hitBell, timeUnits.timeUp) = (hitBell, timeUp);
		Send(lady, "FixedUpdate");
		Assert.Equal(new[]{ trigger }, dinnerLadyMovement.animator.triggers);
	}

	[Fact]
	public void IdleOnTheGroundSheMissesEvery200Steps(){
		dinnerLadyMovement lady = Lady(0, false);
		// 199 idle steps give no trigger; 400 in all give two Missed, at steps 200 and 400.
		Send(lady, "FixedUpdate", 199);
		Assert.Empty(dinnerLadyMovement.animator.triggers);
		Send(lady, "FixedUpdate", 201);
		Assert.Equal(new[]{ "Missed", "Missed" }, dinnerLadyMovement.animator.triggers);
	}
}
