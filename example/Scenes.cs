/*
 * Builds the two levels as object graphs, in place of scene files. Register puts Menu at index 0
 * and Game at index 1 of Engine.levels, and Engine.Load clears the scene before calling one of
 * them. Each builder creates objects with Make, which joins them to the running scene at once,
 * while Prefab takes an object back out so it serves only as a template for Instantiate.
 * Components are wired by setting their fields directly, or through Set by reflection where a
 * field is private. Instantiate copies each component member-wise, so a clone's fields still point
 * at the same prefab objects wired here.
 */
using System.Reflection;
using UnityEngine;

// The host's builders of the two levels, in place of Unity's scene files: the objects that the
// scripts look up, joined as the scenes join them, with blank placeholder art.
public static class Scenes
{
	/// <summary>
	/// Must run before Engine.Load, since Engine.levels has room for just these two builders.
	/// </summary>
	public static void Register ()
	{
		Engine.levels [0] = Menu;
		Engine.levels [1] = Game;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.live, so whatever Make returns is
	/// already in the running scene.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	// Prefabs are assets, kept out of the running scene.
	static GameObject Prefab (string name, string tag = "Untagged")
	{
		GameObject g = Make (name, 0, 0, 0, tag);
		// Removing it right after Make keeps its components out of Engine.All. The template itself
		// then gets no Start, Update or trigger call.
		Engine.Prefab (g);
		return g;
	}

	// A prefab with a collider, a script and a rigidbody, as the scripts' Rigidbody fields hold them.
	static Rigidbody Body<T> (string name, string tag = "Untagged") where T : Component, new ()
	{
		GameObject g = Prefab (name, tag);
		g.AddComponent<Collider> ();
		g.AddComponent<T> ();
		// The Rigidbody is added last and returned. Instantiate on it clones the whole object and
		// returns the clone's first Rigidbody, which is its match.
		return g.AddComponent<Rigidbody> ();
	}

	// Fills a field as Unity's scene loader does, private ones included.
	static void Set (object target, string field, object value)
	{
		// GetField gives null for a name the type lacks, and the chained SetValue then throws
		// NullReferenceException. The field name must be spelt exactly as declared.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	static void Button<T> (string name, float x, float y) where T : MonoBehaviour, new ()
	{
		GameObject g = Make (name, x, y, 0);
		g.AddComponent<Collider> ();
		g.AddComponent<AudioSource> ();
		T script = g.AddComponent<T> ();
		// GetField with no flags searches only public members, so just a public field named beep
		// gets a clip; other scripts get none.
		if (typeof (T).GetField ("beep") != null)
			Set (script, "beep", new AudioClip { name = "beep" });
	}

	static void Menu ()
	{
		// Camera.main matches the MainCamera tag. Without the tag, Camera.main is null and Print
		// shows no camera.
		GameObject cam = Make ("Main Camera", 0, 1, -10, "MainCamera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<MenuCamera> ();
		cam.AddComponent<CursorUnlock> ();
		Button<playButton> ("play", 0, 0);
		Button<instructionsButton> ("instructions", 0, -1);
		Button<creditsButton> ("credits", 0, -2);
		Button<scoretablebutton> ("scoretable", 0, -3);
		Button<backButton1> ("back", 0, -4);
		Button<ExitButton> ("exit", 0, -5);
		Button<resetScript> ("reset", 0, 3);
		GameObject score = Make ("score", 0, 2.5f, 0);
		score.AddComponent<TextMesh> ();
		score.AddComponent<Menuscore> ();
		GameObject highscore = Make ("highscore", 0, 2, 0);
		highscore.AddComponent<TextMesh> ();
		highscore.AddComponent<MenuHighScore> ();
		Make ("disc", 0, -1.5f, -5).AddComponent<diskRotate> ();
	}

	static void Game ()
	{
		// The portal test checks that this is null after the portal is entered. That check only
		// shows something because the skybox is set here first.
		RenderSettings.skybox = new Material { name = "skybox" };
		GameObject cam = Make ("Main Camera", 0, 0, -3, "MainCamera");
		cam.AddComponent<Camera> ();
		// music, second music, hurt, portal, heal, dot
		for (int i = 0; i < 6; i++)
			cam.AddComponent<AudioSource> ();
		// GetComponent returns the first source, the music, so only it plays from the start. Tests
		// read the others by index: hurt is 2 and dot is 5.
		cam.GetComponent<AudioSource> ().Play ();
		Make ("cameraHolster", 0, 0, -3).AddComponent<screenShake> ();
		// Shots appear at these x positions, right first and then left, as the shooting test
		// checks.
		Make ("rightbarrel", 0.6f, -0.3f, 0.5f);
		Make ("leftbarrel", -0.6f, -0.3f, 0.5f);
		// Scale 1×40×200 about (10, 0, 50) gives a box spanning x 9.5 to 10.5, y −20 to 20 and z
		// −50 to 150.
		Make ("wall", 10, 0, 50, "Obstacle").AddComponent<Collider> ().transform.localScale = new Vector3 (1, 40, 200);
		GameObject space = Make ("space", 0, 0, 0);

		GameObject nerd = Make ("Nerd", 0, 0, 0, "Player");
		// CharacterController derives from Collider, so anything overlapping Nerd sends trigger
		// messages to Nerd's scripts.
		nerd.AddComponent<CharacterController> ();
		Gui gui = nerd.AddComponent<Gui> ();
		gui.life = new Texture2D (32, 32) { name = "life" };
		gui.scoreBack = new Texture2D (110, 40) { name = "scoreBack" };
		gui.redtext = new GUISkin ();
		// Alpha 0 means no flash at the start; the portal raises it.
		gui.myCG = Make ("flash", 0, 0, 0).AddComponent<CanvasGroup> ();
		gui.myCG.alpha = 0;
		nerd.AddComponent<PlayerMovement> ();
		nerd.AddComponent<MouseLook> ();
		// _crosshair is private, hence Set rather than a plain assignment.
		Set (nerd.AddComponent<PlayerGui> (), "_crosshair", new Texture2D (128, 128) { name = "crosshair" });
		FireScript fire = nerd.AddComponent<FireScript> ();
		fire.projectile = Body<DestroyBullet> ("Pbul", "Pbul");
		fire.shoot = new AudioClip { name = "shoot" };
		nerd.AddComponent<ParticleSystem> ();
		nerd.AddComponent<AudioSource> ();
		nerd.AddComponent<Cursorlock> ();

		// Kept as a prefab, so it appears only when the portal instantiates it. Its box spans y
		// −13 to −11, x −100 to 100 and z −40 to 160.
		GameObject lava = Prefab ("lava", "hazard");
		lava.AddComponent<Collider> ();
		lava.transform.position = new Vector3 (0, -12, 60);
		lava.transform.localScale = new Vector3 (200, 2, 200);
		GameObject gate = Make ("portal", 0, 0, 30);
		gate.AddComponent<Collider> ().transform.localScale = new Vector3 (4, 4, 1);
		Portal portal = gate.AddComponent<Portal> ();
		// The portal gets the scenery to take away (space) and the lava to bring in.
		portal.space = space;
		portal.lava = lava;

		// This prefab has a Rigidbody and a collider but no script. Tests recognise its clones by
		// the name health(Clone).
		Rigidbody health = Prefab ("health").AddComponent<Rigidbody> ();
		health.gameObject.AddComponent<Collider> ();
		Rigidbody explosion = Body<ExplosionScript> ("explosion");
		explosion.GetComponent<ExplosionScript> ().health = health;
		Rigidbody whiteShot = Body<WhiteBulletScript> ("whitebullet", "Bullet");
		whiteShot.gameObject.AddComponent<AudioSource> ();
		GameObject spawner = Prefab ("spawner");
		Spawner spawnPoint = spawner.AddComponent<Spawner> ();
		// The order is trucker, cannon, plane, chopper. With two types unlocked at the start, the
		// spawner test sees only the trucker and the cannon.
		spawnPoint.trucker = Enemy ("trucker", Body<EnemyMine> ("mine", "Bullet"), explosion);
		spawnPoint.cannon = Enemy ("cannon", Body<EnemyBulletScript> ("bullet", "Bullet"), explosion);
		spawnPoint.plane = Enemy ("plane", whiteShot, explosion);
		spawnPoint.chopper = Enemy ("chopper", Body<bulletdot> ("bulletdot"), explosion);
		// The Rigidbody added last to the spawner prefab is what spawnerAI instantiates. Each
		// clone also copies the Spawner component, with the same four enemy prefabs.
		Make ("spawnerAI", 0, 0, 60).AddComponent<spawnerAI> ().spawner = spawner.AddComponent<Rigidbody> ();
	}

	static Rigidbody Enemy (string name, Rigidbody shot, Rigidbody explosion)
	{
		// Every enemy uses the same Cannon script and the Enemy tag; enemies differ only in their
		// shot, and all share one explosion prefab.
		Rigidbody body = Body<Cannon> (name, "Enemy");
		Cannon cannon = body.GetComponent<Cannon> ();
		cannon.projectile = shot;
		cannon.explosion = explosion;
		body.gameObject.AddComponent<AudioSource> ();
		body.gameObject.AddComponent<AudioSource> ();
		return body;
	}
}
