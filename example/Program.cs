/*
 * Runs the game as a console program. Open resets the engine, makes Build the level loader, builds
 * the menu scene and runs its first frame. Main then hands each line of standard input to Command
 * until a script quits or input ends. Command turns the line into a message or a key press, runs
 * frames and prints the screen. Make adds each object to Engine.Objects in creation order, which
 * is the order the screen lists them and the frame starts their scripts, while Wire fills script
 * fields by object name.
 */
using System;
using System.Linq;
using SWS;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds the menu scene (build index 0) and the level scene (build index 1)
/// in code as the scenes hold them, runs frames, and delivers the commands read from standard
/// input, one a line, printing the screen after each.
/// </summary>
public class Program {
	/// <summary>
	/// BuildMenu sets menu and cameraObject and BuildLevel sets the rest; after a level load the
	/// others still point at removed objects, so PrintScreen reads only those of the loaded level.
	/// </summary>
	static GameObject menu, cameraObject, player, parachute, enemy, shooter;

	static void Main () {
		Open ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	/// <summary>
	/// Launches the game: the menu scene, one frame, and the screen.
	/// </summary>
	public static void Open () {
		Engine.Reset ();
		// Engine.Frame clears the scene and calls this at the end of a frame in which
		// Application.LoadLevelAsync asked for a level.
		Engine.LoadLevel = Build;
		Build (0);
		// Runs Start on the enabled scripts of active objects.
		Engine.Frame ();
		PrintScreen ();
	}

	/// <summary>
	/// click NAME, key NAME, frames N, or send NAME METHOD.
	/// </summary>
	public static void Command (string line) {
		// Dropping empty entries lets repeated spaces still give one word per part, and the word
		// count picks the command.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Find sees only objects active through all their parents, so a hidden button can't be
		// clicked or sent to and the line ends in the "Not done" branch.
		GameObject target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		int count = 0, level = Engine.loadedLevel;
		if (words.Length == 2 && words [0] == "click" && target) {
			// NGUI's camera sends OnClick to the object under the pointer.
			target.SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
			count = 1;
		} else if (words.Length == 2 && words [0] == "key") {
			// The key is held for exactly one frame, and count stays 0, so no further frames run.
			Engine.Keys.Add (words [1]);
			Engine.Frame ();
			Engine.Keys.Clear ();
		} else if (words.Length == 2 && words [0] == "frames" && int.TryParse (words [1], out count)) {
		} else if (words.Length == 3 && words [0] == "send" && target) {
			// The default RequireReceiver makes a method that no component has print a
			// Debug.LogError line, yet the frame and the screen still follow.
			target.SendMessage (words [2]);
			count = 1;
		} else {
			Console.WriteLine ("Not done: " + line + " (an unknown command, or no active object of that name)");
			// An unknown command runs no frame and prints no screen.
			return;
		}
		for (int i = 0; i < count && !Engine.quit; i++) {
			Engine.Frame ();
		}
		// A load ends its frame with the new scene built but no script started, so without this
		// frame the screen would show a scene whose Start methods have not run.
		if (Engine.loadedLevel != level) {
			// The new scene's first frame.
			Engine.Frame ();
		}
		PrintScreen ();
	}

	/// <summary>
	/// Build index 0 is the menu; every other index builds the same level scene.
	/// </summary>
	static void Build (int level) {
		if (level == 0) {
			BuildMenu ();
		} else {
			BuildLevel ();
		}
	}

	/// <summary>
	/// The constructor adds the object to Engine.Objects, and a new parent keeps its world
	/// position, the origin, so children are placed afterwards or moved with their parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject made = new GameObject (name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// Sets the script's GameObject field of the same name as each object, as the scene's
	/// inspector does.
	/// </summary>
	static void Wire (Component script, params GameObject[] objects) {
		foreach (GameObject field in objects) {
			// GetField finds only public fields, so each object's name must equal a public field
			// of the script's class, or GetField gives null and SetValue throws.
			script.GetType ().GetField (field.name).SetValue (script, field);
		}
	}

	static void BuildMenu () {
		cameraObject = Make ("CameraObject");
		cameraObject.AddComponent<AudioListener> ();
		GameObject ads = Make ("AdsManager");
		ads.AddComponent<AdmobAds> ();
		GameObject mainPanel = Make ("MainMenuPanel"), selectPanel = Make ("LevelSelectPanel", null, false);
		menu = Make ("MainMenu");
		menu.AddComponent<AudioSource> ();
		MainManueController controller = menu.AddComponent<MainManueController> ();
		controller.MainMenuePanel = mainPanel;
		controller.LevelSelectionPanel = selectPanel;
		Wire (controller, cameraObject, ads, Make ("PlayButton", mainPanel), Make ("MoreGamesButton", mainPanel), Make ("ShareButton", mainPanel),
			Make ("SoundOnButton", mainPanel), Make ("SoundOffButton", mainPanel, false), Make ("MusicOnButton", mainPanel, false), Make ("MusicOffButton", mainPanel));
		levelSlectUI select = Make ("LevelSelect").AddComponent<levelSlectUI> ();
		select.LevelSelecPanel = selectPanel;
		select.MainManuePanel = mainPanel;
		Wire (select, ads, Make ("Loading_panel", null, false), Make ("BackHomeButton", selectPanel), Make ("L1Button", selectPanel));
		for (int level = 2; level <= 10; level++) {
			// A fresh install: every level but the first is hidden behind its lock.
			Wire (select, Make ("L" + level + "Button", selectPanel, false), Make ("Lock" + level, selectPanel));
		}
	}

	static void BuildLevel () {
		player = Make ("Player");
		player.AddComponent<Collider> ().center = new Vector3 (0, 1, 0);
		playerPositionHoldar holder = Make ("LevelManager").AddComponent<playerPositionHoldar> ();
		holder.Player = player;
		holder.PlayerPositions = new Transform [10];
		holder.LevelScontent = new GameObject [10];
		for (int i = 0; i < 10; i++) {
			holder.PlayerPositions [i] = Make ("Spawn" + (i + 1)).transform;
			// Spawn i+1 sits at (3i, 0, -2i) turned 90+10i degrees: Spawn4 is (9, 0, -6) turned
			// 120.
			holder.PlayerPositions [i].position = new Vector3 (3 * i, 0, -2 * i);
			holder.PlayerPositions [i].eulerAngles = new Vector3 (0, 90 + 10 * i, 0);
			holder.LevelScontent [i] = Make ("Level" + (i + 1) + "Content", null, false);
		}
		changingWeather weather = Make ("Weather").AddComponent<changingWeather> ();
		weather.Skybox1 = new Material { name = "ClearSky" };
		weather.Skybox_2 = new Material { name = "StormSky" };

		GameObject enemies = Make ("Enemies");
		parachute = Make ("Parachute", enemies);
		// The parachute is still at the origin, so the enemy lands at (0, -2, 0) and keeps that
		// offset while the parachute moves.
		enemy = Make ("ParachuteEnemy", parachute);
		enemy.transform.position = new Vector3 (0, -2, 0);
		enemy.AddComponent<Rigidbody> ().useGravity = false;
		enemy.AddComponent<Collider> ();
		ParachuteMovement glide = parachute.AddComponent<ParachuteMovement> ();
		glide.enemyAttached = enemy;
		glide.startPosition = Make ("ParachuteStart");
		glide.startPosition.transform.position = new Vector3 (-10, 30, 50);
		glide.endPosition = Make ("ParachuteEnd");
		glide.endPosition.transform.position = new Vector3 (10, 20, 50);

		GameObject heli = Make ("Helicopter", enemies);
		heli.AddComponent<HeliMoveAI> ().Shoot = true;
		shooter = Make ("Shooter", heli);
		shooter.AddComponent<Animation> ();
		shooter.AddComponent<CharacterDamage> ();
		shooter.AddComponent<Collider> ();
		shooterAI ai = shooter.AddComponent<shooterAI> ();
		ai.Heli = heli;
		ai.PlayerTarget = player;
		ai.shootInterval = 1;
		ai.BulletInstantePoint = Make ("BulletPoint", shooter);
		ai.BulletInstantePoint.transform.position = new Vector3 (-1.5f, 0, 0);
		// The bullet prefab is an asset, not part of the running scene.
		ai.BulletPrfabe = new GameObject ("Bullet");
		// The constructor put the prefab in the running scene; removing it keeps frames from
		// starting, updating or colliding it and the screen from listing it, while Instantiate
		// still copies its components into each Bullet(Clone).
		Engine.Objects.Remove (ai.BulletPrfabe);
		Collider tip = ai.BulletPrfabe.AddComponent<Collider> ();
		// Overlaps count only when one of a pair is a trigger, and the player's collider is not,
		// so a hit on the player needs a bullet centre within 0.2 + 0.5 = 0.7 of the point 1 above
		// the player's feet.
		tip.isTrigger = true;
		tip.radius = 0.2f;
		// Moved last, so the shooter follows to (40, 15, 0) and BulletPoint to (38.5, 15, 0).
		heli.transform.position = new Vector3 (40, 15, 0);
	}

	static void PrintScreen () {
		Console.WriteLine ("Screen: " + string.Join (" ", Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.name)));
		if (Engine.loadedLevel == 0) {
			Console.WriteLine ("Menu music " + (menu.GetComponent<AudioSource> ().isPlaying ? "playing" : "silent")
				+ ", camera listener " + (cameraObject.GetComponent<AudioListener> ().enabled ? "on" : "off"));
			return;
		}
		Console.WriteLine ("Player at " + player.transform.position + " turned " + player.transform.eulerAngles + ", content "
			+ string.Join (" ", Engine.Objects.Where (o => o.activeSelf && o.name.EndsWith ("Content")).Select (o => o.name))
			+ ", skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none"));
		Console.WriteLine ("Parachute " + (parachute ? "at " + parachute.transform.position : "gone") + ", its enemy at "
			+ enemy.transform.position + (enemy.rigidbody.useGravity ? " falling" : ""));
		// When none of the three clips plays, FirstOrDefault gives null and the line ends after
		// "plays".
		Console.WriteLine ("Shooter plays " + new[] { "Fire_squat", "Reload_squat", "Death" }.FirstOrDefault (shooter.GetComponent<Animation> ().IsPlaying));
		foreach (GameObject bullet in Engine.Objects.Where (o => o.name == "Bullet(Clone)")) {
			Console.WriteLine ("Bullet at " + bullet.transform.position);
		}
	}
}
