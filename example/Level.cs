/*
 * Creates a fresh scene, places the floor, walls, background objects, spawner, runner, camera,
 * HUD, pick-up and hazard, and gives each script the objects and clips it reads. Callers need only
 * the returned runner and GameObject.Find by name. Place is the one helper, and it adds a solid
 * box only when given a size.
 */
using UnityEngine;

// Builds the one level in code, as the scene would hold it, with every inspector reference wired:
// the runner starts at the spawner and runs along X into a pick-up at 50 and a hazard at 100.
public static class Level {

	public static GameObject Build ()
	{
		Engine.NewScene ();
		// Centre y -0.5 and height 1 put the floor's top at y 0, so a runner at y 0.5 with a unit
		// box rests on it; the floor spans x -50 to 350.
		Place ("Floor", new Vector3 (150, -0.5f, 0), new Vector3 (400, 1, 400));
		Place ("LeftWall", new Vector3 (-10.5f, 50, 0), new Vector3 (1, 100, 400));
		// With the left wall at -10.5, thickness 1 leaves inner faces at x -10 and 330.
		Place ("RightWall", new Vector3 (330.5f, 50, 0), new Vector3 (1, 100, 400));
		for (int i = 0; i < 2; i++) {
			GameObject wall = new GameObject ("Background");
			wall.tag = "background";
			wall.AddComponent<Renderer> ();
		}
		// A zero size gives the spawner no collider, so it never blocks the runner placed inside
		// it.
		Transform spawner = Place ("Spawner", new Vector3 (0, 0.5f, 0), Vector3.zero).transform;

		GameObject runner = Place ("Runner", spawner.position, Vector3.zero);
		runner.tag = "Player";
		runner.AddComponent<Rigidbody> ();
		// Place made no collider for the zero size, so this is the runner's only box, at the
		// default unit size.
		runner.AddComponent<Collider> ();
		GravityController gravity = runner.AddComponent<GravityController> ();
		PlayerMovement movement = runner.AddComponent<PlayerMovement> ();

		GameObject view = Place ("Camera", new Vector3 (0, 3, -10), Vector3.zero);
		// A marker at the camera's start, parented to the runner, keeps the 3D camera offset as
		// the runner moves.
		Place ("cameraPosition", view.transform.position, Vector3.zero).transform.parent = runner.transform;
		view.transform.parent = runner.transform;
		view.AddComponent<Animation> ().AddClip (new AnimationClip { length = 1 }, "anim_PerspectiveSwap");
		view.AddComponent<AudioSource> ();
		movement.playerCam = view.AddComponent<Camera> ();
		movement.gravityScript = gravity;
		movement.audioScript = new GameObject ("Sounds").AddComponent<AllTheSound> ();
		movement.audioScript.threeD_to_twoD = new AudioClip { name = "threeD_to_twoD" };
		movement.audioScript.twoD_to_threeD = new AudioClip { name = "twoD_to_threeD" };

		GameObject hud = new GameObject ("HUD");
		hud.AddComponent<GUIText> ();
		LevelTimer levelTimer = hud.AddComponent<LevelTimer> ();
		movement.timerScript = hud.AddComponent<Timer> ();
		movement.timerScript.player = movement;

		PickUp pickUp = Place ("PickUp", new Vector3 (50, 0.5f, 0), new Vector3 (1, 1, 1)).AddComponent<PickUp> ();
		pickUp.GetComponent<Collider> ().isTrigger = true;
		pickUp.NewTimer = levelTimer;
		pickUp.Fis = new AudioClip { name = "Fis" };

		GameObject hazard = Place ("Hazard", new Vector3 (100, 0.5f, 0), new Vector3 (1, 1, 1));
		hazard.GetComponent<Collider> ().isTrigger = true;
		hazard.AddComponent<AudioSource> ().clip = new AudioClip { name = "explosion" };
		Respawner respawner = hazard.AddComponent<Respawner> ();
		respawner.spawnPoint = spawner;
		respawner.eksplosjon = new GameObject ("Explosion");
		respawner.eksplosjon.active = false;
		respawner.mann = runner;
		respawner.stopMove = gravity;
		respawner.death1 = levelTimer;
		return runner;
	}

	// An object at a place, with a box collider when it has a size.
	static GameObject Place (string name, Vector3 position, Vector3 size)
	{
		GameObject thing = new GameObject (name);
		thing.transform.position = position;
		if (size.x > 0)
			thing.AddComponent<Collider> ().size = size;
		return thing;
	}
}
