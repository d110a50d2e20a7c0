// The start: builds each scene in code, sends the scripts the engine's messages and prints what they did.
using UnityEngine;
using static System.Console;

// Any value other than "girl", or no argument at all, clicks the boy button below.
string choice = args.Length > 0 ? args[0] : "boy";

// The title scene.
GameObject title = new GameObject("title");
SpriteRenderer titleSprite = title.AddComponent<SpriteRenderer>();
AudioSource titleAudio = title.AddComponent<AudioSource>();
startScore score = title.AddComponent<startScore>();
// Blank makes empty named assets, so the printed lines show by name which sprite or clip a script
// used.
score.title = Blank<Sprite>("title");
score.rateMessage = Blank<Sprite>("rateMessage");
score.splosh = Blank<AudioClip>("splosh");
Component bird = new GameObject("bird").AddComponent<startBirdMovement>();
Component boy = new GameObject("boy button").AddComponent<startButton>();
Component girl = new GameObject("girl button").AddComponent<startButtonGirl>();

// Every object gets Start before any frame runs.
Send("Start");
// Each frame sends Update to all objects, then FixedUpdate; at the stub's 0.02 s per frame, 120
// frames make 2.4 s at time scale 1.
Frames(120);
WriteLine($"title: played {titleAudio.played[0].name}, sprite {titleSprite.sprite.name}, bird x {bird.transform.position.x}");
(choice == "girl" ? girl : boy).gameObject.SendMessage("OnMouseDown");
WriteLine($"clicked {choice}: level {Application.loadedLevelName}, time scale {Time.timeScale}, BoyGirl {PlayerPrefs.GetInt("BoyGirl")}");

// The level the click loaded.
Collider2D playerCollider = new GameObject("player") { tag = "Player" }.AddComponent<Collider2D>();
new GameObject("ground") { tag = "ground" };
GameObject lady = new GameObject("dinner lady");
Animator ladyAnimator = lady.AddComponent<Animator>();
lady.AddComponent<Rigidbody2D>();
lady.AddComponent<AudioSource>();
lady.AddComponent<dinnerLadyMovement>().ladyJumpSound = Blank<AudioClip>("ladyJump");
Sprite[] plates = { Blank<Sprite>("plate1"), Blank<Sprite>("plate2"), Blank<Sprite>("plate3"), Blank<Sprite>("plate4") };
GameObject plate = new GameObject("plate");
SpriteRenderer plateSprite = plate.AddComponent<SpriteRenderer>();
pooScript poo = plate.AddComponent<pooScript>();
// The plate is its own prefab; the stub's Destroy only records delays on it, and the last lines
// print them.
poo.pooPrefab = plate;
(poo.plate1, poo.plate2, poo.plate3, poo.plate4) = (plates[0], plates[1], plates[2], plates[3]);
GameObject spawnPoint = new GameObject("spawn point");
SpriteRenderer spawnSprite = spawnPoint.AddComponent<SpriteRenderer>();
spawnPointScript spawn = spawnPoint.AddComponent<spawnPointScript>();
(spawn.plate1, spawn.plate2, spawn.plate3, spawn.plate4) = (plates[0], plates[1], plates[2], plates[3]);
Component mover = new GameObject("ground mover").AddComponent<startGroundMover>();

Send("Start");
Frames(100);
// The sprite can still be null, so ?. and ?? print "none" instead of throwing.
string before = spawnSprite.sprite?.name ?? "none";
// SendMessage passes the player's collider as the one argument of OnTriggerEnter2D, the way the
// player picks up a plate.
plate.SendMessage("OnTriggerEnter2D", playerCollider);
Frames(300);
WriteLine($"plate: sprite {plateSprite.sprite.name}, destroy delays {string.Join(", ", plate.destroyDelays)}");
WriteLine($"spawn point: {before} before the pick-up, {spawnSprite.sprite?.name ?? "none"} after");
WriteLine($"ground mover x {mover.transform.position.x}, time scale {Time.timeScale}");
WriteLine($"dinner lady's triggers: {string.Join(", ", ladyAnimator.triggers)}");

T Blank<T>(string name) where T : Object, new() {
	return new T { name = name };
}
void Send(string message){
	// ToArray copies the list, so objects added or cleared by a script while the message runs
	// can't break the loop.
	foreach(GameObject g in GameObject.all.ToArray()){
		g.SendMessage(message);
	}
}
void Frames(int count){
	for(int i = 0; i < count; i++){
		Send("Update");
		Send("FixedUpdate");
	}
}
