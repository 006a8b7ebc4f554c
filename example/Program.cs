// The start: plays the host's part, as Unity's player would. It builds each scene's objects as the
// scene holds them, plays frames with scripted input, moves the thrown stone and delivers contacts,
// and prints a line for each thing that happens.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	/// <summary>
	/// Filled in by BuildScene and read by Main, so they always point at the objects of the scene
	/// that loaded last.
	/// </summary>
	static GameObject play, player, wall, checkpoint, exit, ground;
	static enemyBehaviour guard;

	/// <summary>
	/// Each component is added in the order given, and AddComponent calls its Awake right away.
	/// Start waits for the next Host.Step.
	/// </summary>
	static GameObject Make(string name, string tag, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// The time is the host's running clock, which grows by the scaled 0.02 s of each frame. It
	/// stands still while timeScale is 0.
	/// </summary>
	static void Say(string what) => Console.WriteLine($"[{Time.time,6:0.00} s] {what}");

	/// <summary>
	/// The condition is checked before each frame, so a condition that already holds runs no frame
	/// at all.
	/// </summary>
	static void Until(Func<bool> done)
	{
		while (!done())
			Host.Step();
	}

	/// <summary>
	/// Called by hand for scene 0 and by Host.sceneLoaded after every load. Index 0 builds the
	/// menu, index 1 builds the level, and any other index only prints its name.
	/// </summary>
	static void BuildScene(int index)
	{
		Say($"scene {index} \"{Application.loadedLevelName}\" loaded");
		if (index == 0)
		{
			play = Make("Play", "Untagged", 0, 0, typeof(ChangeTheScene));
			Make("Quit", "Untagged", 0, -1, typeof(QuitTheGame));
		}
		if (index != 1)
			return;
		// The camera sits at x 8 with the default orthographicSize 5. A screen click therefore
		// maps to a world point 1/60 unit per pixel away from (8, 0).
		Make("Main Camera", "MainCamera", 8, 0, typeof(Camera)).transform.position = new Vector3(8, 0, -10);
		ground = Make("Ground", "Ground", 10, -1, typeof(BoxCollider2D));
		ground.GetComponent<BoxCollider2D>().size = new Vector2(30, 1);

		// The stone acts as the template the player throws.
		GameObject stone = Make("Stone", "Untagged", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(projectileBehaviour));
		stone.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		stone.GetComponent<projectileBehaviour>().sfx = new AudioClip { name = "splash", length = 0.5f };
		stone.GetComponent<projectileBehaviour>().Every = -1;
		// Taking it out of the scene keeps Start and Update from running on it. It also keeps
		// FindObjectsOfType from finding it, so only the thrown copies are found. Instantiate
		// still copies its sfx and Every fields.
		Host.Prefab(stone);

		player = Make("Player", "Player", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Player), typeof(projectileShoot), typeof(Stamina));
		player.GetComponent<projectileShoot>().projectile = stone;
		player.GetComponent<projectileShoot>().shootForce = 10;

		// The 1 by 4 box at (4, 2) spans x 3.5 to 4.5 and y 0 to 4.
		wall = Make("Wall", "wall", 4, 2, typeof(BoxCollider2D), typeof(WallScript));
		wall.GetComponent<BoxCollider2D>().size = new Vector2(1, 4);

		checkpoint = Make("Checkpoint", "Untagged", 6, 0, typeof(BoxCollider2D), typeof(AudioSource), typeof(Checkoint), typeof(SpriteRenderer), typeof(Chechkpointflag));
		// The spawn point starts as a fresh object at the origin.
		checkpoint.GetComponent<Checkoint>().SpawnPoint = new GameObject("SpawnPoint").transform;
		checkpoint.GetComponent<Chechkpointflag>().sprite1 = new Sprite { name = "flag down" };
		checkpoint.GetComponent<Chechkpointflag>().sprite2 = new Sprite { name = "flag up" };

		guard = Make("Guard", "deadly", 12, 0, typeof(BoxCollider2D), typeof(AudioSource), typeof(enemyBehaviour)).GetComponent<enemyBehaviour>();
		guard.auso = guard.GetComponent<AudioSource>();
		guard.speed = 1;
		// The guard starts on the first patrol point at x 12. The second point is at x 16.
		guard.patrolPoints = new[] { Make("Patrol A", "Untagged", 12, 0).transform, Make("Patrol B", "Untagged", 16, 0).transform };

		Make("Pause", "Untagged", 0, 0, typeof(PauseScreen));
		exit = Make("Exit", "Untagged", 20, 0, typeof(BoxCollider2D), typeof(LoadLevels));
	}

	static void Main()
	{
		// Set before anything loads, so that every later Application.LoadLevel rebuilds its scene
		// here.
		Host.sceneLoaded = BuildScene;
		BuildScene(0);
		// This first frame runs Start on the menu's scripts.
		Host.Step();

		Say("the menu's Play button is clicked");
		play.GetComponent<ChangeTheScene>().ChangeToScene("Sloth");
		Until(() => Application.loadedLevel == 1);
		// The load happens in the middle of the fade. Waiting until no AutoFade is left means the
		// fade-in has finished too.
		Until(() => Object.FindObjectsOfType(typeof(AutoFade)).Length == 0);
		Say("the level has faded in");

		Host.Hold(KeyCode.D);
		Until(() => player.transform.position.x >= 3.9f);
		Host.Hold(KeyCode.D, false);
		Say($"walked right to x {player.transform.position.x:0.0}, up to the wall");

		Collider2D playerBox = player.GetComponent<Collider2D>(), wallBox = wall.GetComponent<Collider2D>();
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		// Nothing simulates contacts, so the trigger messages are sent by hand. The wall gets the
		// enter, and the player gets a stay in each of the 20 frames (0.4 s) that W is held.
		wall.SendMessage("OnTriggerEnter2D", playerBox);
		Host.Hold(KeyCode.W);
		for (int i = 0; i < 20; i++)
		{
			player.SendMessage("OnTriggerStay2D", wallBox);
			Host.Step();
		}
		Host.Hold(KeyCode.W, false);
		Say($"climbed the wall to y {player.transform.position.y:0.0} with gravity {body.gravityScale}; stamina {player.GetComponent<Stamina>().curStamina:0.0} of 10");
		wall.SendMessage("OnTriggerExit2D", playerBox);
		player.SendMessage("OnTriggerExit2D", wallBox);
		// The player is put back on the floor by hand, since nothing makes the body fall.
		player.transform.position = new Vector3(4.5f, 0);
		Say($"left the wall (gravity {body.gravityScale}) and dropped to the floor");

		Host.Hold(KeyCode.D);
		Until(() => player.transform.position.x >= 6);
		Host.Hold(KeyCode.D, false);
		checkpoint.SendMessage("OnTriggerEnter2D", playerBox);
		// The trigger message reaches the checkpoint's scripts that handle OnTriggerEnter2D, and
		// the collision message reaches those that handle OnCollisionEnter2D. Both are sent.
		checkpoint.SendMessage("OnCollisionEnter2D", new Collision2D(player));
		Host.Step();
		Vector3 spawn = checkpoint.GetComponent<Checkoint>().SpawnPoint.position;
		Say($"touched the checkpoint: spawn point now ({spawn.x:0.0}, {spawn.y:0.0}), sound playing {checkpoint.GetComponent<AudioSource>().isPlaying}, flag shows \"{checkpoint.GetComponent<SpriteRenderer>().sprite.name}\"");

		// Screen (680, 300) maps to world (8 + 180/60, 0 + 0/60), which is (11, 0).
		Host.Click(new Vector3(680, 300));
		// The first frame handles the click and makes the copy. The second frame runs Start on
		// that copy.
		Host.Step(2);
		GameObject stone = ((projectileBehaviour)Object.FindObjectsOfType(typeof(projectileBehaviour))[0]).gameObject;
		Rigidbody2D flight = stone.GetComponent<Rigidbody2D>();
		Say($"threw the stone from x {stone.transform.position.x:0.0} at velocity ({flight.velocity.x:0.0}, {flight.velocity.y:0.0})");
		// The host plays the physics here, one Euler step of gravity per fixed step. The ground's
		// top is at -0.5 and the stone's half height is 0.15, so it lands when its centre reaches
		// -0.35.
		while (stone.transform.position.y > -0.35f)
		{
			flight.velocity += Physics2D.gravity * Time.fixedDeltaTime;
			stone.transform.position += (Vector3)(flight.velocity * Time.fixedDeltaTime);
			Host.Step();
		}
		Say($"the stone lands at x {stone.transform.position.x:0.0}");
		stone.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
		Say($"the guard at x {guard.transform.position.x:0.0} is alerted: {guard.SpottedProjectile}, target x {guard.target.x:0.0}, spotted sound playing {guard.auso.isPlaying}");
		// Each wait steps frames until the guard's own flags change, however many frames that
		// takes.
		Until(() => guard.search);
		Say($"the guard reached the noise at x {guard.transform.position.x:0.0} and searches");
		Until(() => !guard.SpottedProjectile);
		Say("the guard gives up and patrols again");

		Host.Press(KeyCode.Escape);
		Host.Step();
		// Host.drawn holds what the last OnGUI pass drew, which is the pause menu's labels and
		// buttons.
		Say($"Escape: timeScale {Time.timeScale}, the menu shows {string.Join(" | ", Host.drawn)}");
		Host.ClickButton("Resume");
		Host.Step();
		Say($"Resume clicked: timeScale {Time.timeScale}");

		// The player is moved onto the exit by hand, and the contact is sent as a collision.
		player.transform.position = exit.transform.position;
		exit.SendMessage("OnCollisionEnter2D", new Collision2D(player));
		Say("reached the exit");
		Until(() => Object.FindObjectsOfType(typeof(AutoFade)).Length == 0);
		Say($"now playing \"{Application.loadedLevelName}\"");
	}
}
