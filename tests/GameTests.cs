/*
 * Each fact drives the real levels from example/Scenes.cs through Engine.Frame and checks what the
 * player would see. The constructor resets the engine's static state, seeds Random with 1, zeroes
 * the saved high score and loads the menu. As a result, every test starts at the menu with the
 * same random draws. Helpers wrap the host's steps: Run turns seconds into 0.02 s frames, Click
 * queues a click and runs one frame, Play starts a game, and Touch puts a box on the player.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine holds one static scene, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job, then the rules they rest on, through the levels that example/Scenes.cs builds
// and the stand-in's frames.
public class GameTests
{
	/// <summary>
	/// xUnit creates a new instance for each fact, so this runs before every test.
	/// </summary>
	public GameTests ()
	{
		Scenes.Register ();
		Input.buttons.Clear ();
		Input.axes.Clear ();
		Input.keysDown.Clear ();
		Time.time = 0;
		// These statics survive Engine.Load. Without resetting them, a test that changes the menu
		// screen or the score would pass that change on.
		MenuCamera.menuPosition = 0;
		Gui.score = 0;
		Application.quit = false;
		// Seed 1 fixes every Random.Range draw, so results such as the number of health drops
		// repeat from run to run.
		UnityEngine.Random.InitState (1);
		// This writes PlayerPrefs.txt in the working directory, so the score-table test starts
		// from a saved best of 0.
		PlayerPrefs.SetInt ("Highscore", 0);
		Engine.Load (0);
	}

	static void Run (float seconds)
	{
		// Runs round(seconds / 0.02) frames: Run(1) is 50 frames, Run(0.1f) is 5 and Run(0.04f) is
		// 2.
		for (int i = 0; i < Math.Round (seconds / 0.02f); i++)
			Engine.Frame (0.02f);
	}

	static void Click (string name = "")
	{
		// An empty name matches no object, so Click() presses the mouse on nothing. The single
		// frame delivers OnMouseDown before the flag clears.
		Engine.Click (GameObject.Find (name));
		Run (0.02f);
	}

	// Starts a game from the menu, with no spawn points owed unless a test wants them.
	static void Play (int spawns = 0)
	{
		Click ("play");
		// playButton resets spawns to 25 during the click frame, so this line overrides that. The
		// five frames that follow give level 1's scripts their Start and first Updates, and
		// spawnerAI places nothing before 1 s.
		spawnerAI.spawns = spawns;
		Run (0.1f);
	}

	static GameObject Nerd => GameObject.Find ("Nerd");
	static Gui Hud => Nerd.GetComponent<Gui> ();
	static AudioSource[] CameraSounds => Camera.main.GetComponents<AudioSource> ();
	/// <summary>
	/// spawnerAI.spawner is the Rigidbody on the spawner prefab, and that same object holds the
	/// Spawner with the four enemy prefabs.
	/// </summary>
	static Spawner Prefabs => GameObject.Find ("spawnerAI").GetComponent<spawnerAI> ().spawner.GetComponent<Spawner> ();
	static int Count (string name) => Engine.live.Count (g => g.name == name);
	static string Text (string name) => GameObject.Find (name).GetComponent<TextMesh> ().text;
	static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

	/// <summary>
	/// Instantiate on a component clones the whole object into the scene and returns the clone's
	/// matching component, whose gameObject is the new object.
	/// </summary>
	static GameObject Spawn (Component prefab, Vector3 position) => ((Component)UnityEngine.Object.Instantiate (prefab, position, Quaternion.identity)).gameObject;

	// Something that touches the player on the next frame.
	static void Touch (string tag, string name = "thing")
	{
		// A default Collider is a 1×1×1 box at Nerd's position, so it overlaps Nerd's
		// CharacterController. The next frame sends OnTriggerEnter to both objects.
		GameObject g = new GameObject (name) { tag = tag };
		g.transform.position = Nerd.transform.position;
		g.AddComponent<Collider> ();
	}

	// Menu screens
	[Fact]
	public void MenuCameraEasesToEachScreenThatTheButtonsPick ()
	{
		Run (1);
		Assert.Equal (1, Camera.main.transform.position.y, 2);
		Click ();
		// Each step is the button, the expected menuPosition, then the camera's y and x. The empty
		// button is a click on nothing, which moves from the title to screen 1.
		var steps = new[] { ("", 1, -0.5f, 0f), ("instructions", 2, -0.5f, -5f), ("credits", 3, -0.5f, 5f), ("scoretable", 4, 2.5f, 0f), ("back", 1, -0.5f, 0f) };
		foreach (var (button, screen, y, x) in steps) {
			if (button != "") {
				Click (button);
				Assert.True (GameObject.Find (button).GetComponent<AudioSource> ().isPlaying);
			}
			Assert.Equal (screen, MenuCamera.menuPosition);
			Run (1);
			Assert.Equal (x, Camera.main.transform.position.x, 2);
			Assert.Equal (y, Camera.main.transform.position.y, 2);
		}
	}

	// Start a game
	[Fact]
	public void PlayResetsTheGameAndLoadsLevelOne ()
	{
		Gui.score = 70;
		PlayerMovement._dashing = 4;
		(spawnerAI.spawns, spawnerAI.bulletdanger, spawnerAI.healthUnlikely, spawnerAI.enemyTypesUnlocked) = (0, 5, 5, 4);
		Click ("play");
		Assert.Equal (1, Engine.level);
		Assert.NotNull (Nerd);
		Assert.Equal ((0, 0, 25, 0, 0, 2), (Gui.score, PlayerMovement._dashing, spawnerAI.spawns, spawnerAI.bulletdanger, spawnerAI.healthUnlikely, spawnerAI.enemyTypesUnlocked));
	}

	// Quit
	[Fact]
	public void ExitQuits ()
	{
		Click ("exit");
		Assert.True (Application.quit);
	}

	// Score table
	[Fact]
	public void ScoreTableShowsTheScoreKeepsTheBestAndResetClearsIt ()
	{
		Gui.score = 120;
		Engine.Load (0);
		Run (0.02f);
		Assert.Equal ("Score: 120", Text ("score"));
		Assert.Equal ("Highscore: 120", Text ("highscore"));
		Assert.Contains ("Highscore=120", File.ReadAllText ("PlayerPrefs.txt"));
		Gui.score = 80;
		Run (0.02f);
		Assert.Equal ("Highscore: 120", Text ("highscore"));
		Click ("reset");
		Run (0.02f);
		Assert.Equal ((0, 0), (Gui.score, PlayerPrefs.GetInt ("Highscore")));
		Assert.Equal ("Highscore: 0", Text ("highscore"));
	}

	// Cursor
	[Fact]
	public void CursorIsLockedInTheGameAndFreeInTheMenu ()
	{
		Screen.lockCursor = true;
		Run (0.02f);
		Assert.False (Screen.lockCursor);
		Play ();
		Assert.True (Screen.lockCursor);
	}

	// Flight
	[Fact]
	public void PlayerFliesBoostsAndLooksWithinTheLimits ()
	{
		Play ();
		// Every axis held at 1 for 50 frames moves Nerd 5 units along each axis, a speed of 5 per
		// second.
		Input.axes ["Horizontal"] = Input.axes ["Height"] = Input.axes ["Vertical"] = 1;
		Run (1);
		Assert.Equal (5, Nerd.transform.position.x, 1);
		Assert.Equal (5, Nerd.transform.position.y, 1);
		Assert.Equal (5, Nerd.transform.position.z, 1);
		Input.axes.Clear ();
		// Boost alone for a second takes z from 5 to between 24.5 and 25. It also widens the field
		// of view to about 80 and turns on the particles.
		Input.buttons.Add ("Boost");
		Run (1);
		Assert.InRange (Nerd.transform.position.z, 24.5f, 25);
		Assert.InRange (Camera.main.fieldOfView, 79, 82);
		Assert.True (Nerd.GetComponent<ParticleSystem> ().enableEmission);
		Input.buttons.Clear ();
		// Both mouse axes at 1 for ten frames leave the yaw at 150 and the pitch at 300, which is
		// −60 read back within 0 to 360.
		Input.axes ["Mouse X"] = Input.axes ["Mouse Y"] = 1;
		Run (0.2f);
		Assert.Equal (150, Nerd.transform.localEulerAngles.y, 1);
		Assert.Equal (300, Nerd.transform.localEulerAngles.x, 1);
	}

	// Shooting
	[Fact]
	public void FireShootsFromTheRightBarrelThenTheLeftAtItsRate ()
	{
		Play ();
		Input.buttons.Add ("Fire1");
		Run (0.02f);
		Assert.Equal (0.6f, GameObject.Find ("Pbul(Clone)").transform.position.x, 2);
		// After 0.2 s the second shot appears at the left barrel's x, −0.6.
		Run (0.2f);
		Assert.Equal (2, Count ("Pbul(Clone)"));
		Assert.Equal (-0.6f, Engine.live.Last (g => g.name == "Pbul(Clone)").transform.position.x, 2);
	}

	[Fact]
	public void NoShotWhileBoostingOrHurt ()
	{
		Play ();
		Input.buttons.UnionWith (new[] { "Fire1", "Boost" });
		Run (1);
		Input.buttons.Remove ("Boost");
		// A second of hurt time covers the whole half-second run, so no shot appears even though
		// boost has ended.
		Hud.hurtime = 1;
		Run (0.5f);
		Assert.Equal (0, Count ("Pbul(Clone)"));
	}

	[Fact]
	public void ShotGoesAfterFourSecondsOrOnAnObstacle ()
	{
		Play ();
		// The first shot flies along +x toward the wall's face at x 9.5. Later shots go along +z
		// and miss the wall.
		Nerd.transform.rotation = Quaternion.Euler (0, 90, 0);
		Input.buttons.Add ("Fire1");
		Run (0.02f);
		Nerd.transform.rotation = Quaternion.identity;
		Run (0.22f);
		Input.buttons.Clear ();
		Run (0.3f);
		// Within 0.54 s the first shot has hit the wall and gone, and only one forward shot was
		// fired before Fire1 was released.
		Assert.Equal (1, Count ("Pbul(Clone)"));
		Run (3.5f);
		Assert.Equal (1, Count ("Pbul(Clone)"));
		Run (0.3f);
		// The forward shot is still there 3.8 s after Fire1 is released and gone 0.3 s later,
		// about four seconds after it was fired.
		Assert.Equal (0, Count ("Pbul(Clone)"));
	}

	// HUD and chase camera
	[Fact]
	public void HudDrawsScoreLivesAndCrosshairAndTheCameraKeepsOffTheWall ()
	{
		Play ();
		// One frame of OnGUI draws, in order, the score back, the score 0, one life icon per life
		// and the crosshair.
		Assert.Equal (new[] { "scoreBack", "0", "life", "life", "life", "crosshair" }, GUI.drawn);
		Assert.Equal (3, Distance (Camera.main.transform.position, Nerd.transform.position), 2);
		// At x 8.5 the wall's face at 9.5 is 1 unit away, and the camera comes in from 3 units to
		// 2.32 units from Nerd.
		Nerd.transform.position = new Vector3 (8.5f, 0, 50);
		Run (0.02f);
		Assert.Equal (2.32f, Distance (Camera.main.transform.position, Nerd.transform.position), 2);
	}

	// Damage and game over
	[Fact]
	public void BulletCostsALifeWithShakeAndSoundThenGraceBlocksTheNextHit ()
	{
		Play ();
		Transform holster = GameObject.Find ("cameraHolster").transform;
		Vector3 rest = holster.position;
		Touch ("Bullet");
		// Two frames are needed: the box joins the scene on the first frame and is touched on the
		// next. The hit costs a life, removes the bullet, plays camera sound 2 and starts the
		// shake.
		Run (0.04f);
		Assert.Equal (2, Hud.lives);
		Assert.Equal (0, Count ("thing"));
		Assert.True (CameraSounds [2].isPlaying);
		Assert.NotEqual (rest.x, holster.position.x);
		Touch ("Enemy");
		Run (0.04f);
		Assert.Equal (2, Hud.lives);
		// By now the shake has ended and the grace period too, so the holster is back at rest and
		// the next bullet costs a life.
		Run (1.2f);
		Assert.Equal (rest.x, holster.position.x);
		Touch ("Bullet");
		Run (0.02f);
		Assert.Equal (1, Hud.lives);
	}

	[Fact]
	public void LavaCostsALifeEachTimeTheGraceRunsOut ()
	{
		Play ();
		Touch ("hazard");
		// The lava box stays in place, so OnTriggerStay keeps arriving. One life goes at once and
		// another when the grace period runs out, within 1.3 s.
		Run (0.04f);
		Assert.Equal (2, Hud.lives);
		Run (1.3f);
		Assert.Equal (1, Hud.lives);
	}

	[Fact]
	public void HealthBlobScoresAtThreeLivesOrHealsAndDotsAreCollected ()
	{
		Play ();
		// Only the name marks the blob. At full lives it gives 50 points; at 2 lives it heals to 3
		// and adds no points. The dot is also removed and plays camera sound 5.
		Touch ("Untagged", "health(Clone)");
		Run (0.02f);
		Assert.Equal ((3, 50), (Hud.lives, Gui.score));
		Hud.lives = 2;
		Touch ("Untagged", "health(Clone)");
		Touch ("Untagged", "bulletdot(Clone)");
		Run (0.02f);
		Assert.Equal ((3, 50), (Hud.lives, Gui.score));
		Assert.Equal (0, Count ("health(Clone)") + Count ("bulletdot(Clone)"));
		Assert.True (CameraSounds [5].isPlaying);
	}

	[Fact]
	public void NoLivesLeftShowsTheScoreTableAndEscapeGoesToTheMenu ()
	{
		Play ();
		Gui.score = 30;
		// Zero lives sends the game back to level 0, on score-table screen 4, showing the last
		// score.
		Hud.lives = 0;
		Run (0.04f);
		Assert.Equal ((0, 4, "Score: 30"), (Engine.level, MenuCamera.menuPosition, Text ("score")));
		Play ();
		// Escape during a game returns to menu screen 1 and clears the score.
		Input.keysDown.Add (KeyCode.Escape);
		Run (0.02f);
		Assert.Equal ((0, 1, 0), (Engine.level, MenuCamera.menuPosition, Gui.score));
	}

	// Enemy waves
	[Fact]
	public void SpawnerAIPlacesASpawnerEachSecondAndRaisesTheDifficulty ()
	{
		Play (25);
		// The spawner's clock starts with Play's 0.1 s, then 1 s more reaches 1.1 s, so one point
		// is placed at 1 s.
		Run (1);
		Assert.Equal ((24, 1), (spawnerAI.spawns, Count ("spawner(Clone)")));
		// At 3.1 s, points have been placed at 1, 2 and 3 s.
		Run (2);
		Assert.Equal ((22, 3), (spawnerAI.spawns, Count ("spawner(Clone)")));
		spawnerAI.spawns = 0;
		// Removing the clones stops them from bringing enemies during the long runs.
		Engine.live.RemoveAll (g => g.name == "spawner(Clone)");
		// At 30.1 s the first 30-second step raises the danger and heal rarity to 1 and unlocks a
		// third type.
		Run (27);
		Assert.Equal ((1, 1, 3), (spawnerAI.bulletdanger, spawnerAI.healthUnlikely, spawnerAI.enemyTypesUnlocked));
		// At 90.1 s, steps at 30, 60 and 90 s give a danger of 3, while the unlocked types stop at
		// 4.
		Run (60);
		Assert.Equal ((3, 4), (spawnerAI.bulletdanger, spawnerAI.enemyTypesUnlocked));
	}

	[Fact]
	public void SpawnerBringsOneUnlockedEnemyAtSixSecondsAndGoesAtTen ()
	{
		Play ();
		for (int i = 0; i < 20; i++)
			Spawn (GameObject.Find ("spawnerAI").GetComponent<spawnerAI> ().spawner, new Vector3 (0, 0, 500));
		Run (5.9f);
		// No enemy appears before 6 s; by 6.1 s each spawner has brought one trucker or cannon.
		Assert.Equal (0, Engine.live.Count (g => g.tag == "Enemy"));
		Run (0.2f);
		Assert.All (Engine.live.Where (g => g.tag == "Enemy"), g => Assert.Contains (g.name, new[] { "trucker(Clone)", "cannon(Clone)" }));
		Assert.Equal (20, Engine.live.Count (g => g.tag == "Enemy"));
		// By 10 s every spawner has removed itself.
		Run (4);
		Assert.Equal (0, Count ("spawner(Clone)"));
	}

	// Turrets
	[Fact]
	public void CannonTurnsToThePlayerFiresWithDangerForceAndDiesToTwoHits ()
	{
		Play ();
		spawnerAI.bulletdanger = 5;
		GameObject cannon = Spawn (Prefabs.cannon, new Vector3 (-100, 0, 0));
		Run (0.02f);
		// A bulletdanger of 5 gives the cannon's first bullet a speed of 41.
		Assert.Equal (41, GameObject.Find ("bullet(Clone)").GetComponent<Rigidbody> ().velocity.magnitude, 2);
		Run (2);
		// Placed at x −100, the cannon turns within 2 s to face the player along +x.
		Assert.True (cannon.transform.forward.x > 0.9f);
		Run (1.1f);
		// A second bullet follows within the next 1.1 s.
		Assert.Equal (2, Count ("bullet(Clone)"));
		Spawn (Nerd.GetComponent<FireScript> ().projectile, cannon.transform.position);
		Run (0.04f);
		Assert.Equal (0, Gui.score);
		Spawn (Nerd.GetComponent<FireScript> ().projectile, cannon.transform.position);
		Run (0.04f);
		// One player shot leaves the score at 0; the second kills the cannon, leaves one explosion
		// and scores 10.
		Assert.Equal ((0, 1, 10), (Count ("cannon(Clone)"), Count ("explosion(Clone)"), Gui.score));
	}

	// Explosions
	[Fact]
	public void ExplosionMayDropHealthThenGoesAndOwesASpawn ()
	{
		Play ();
		for (int i = 0; i < 50; i++)
			Spawn (Prefabs.cannon.GetComponent<Cannon> ().explosion, new Vector3 (0, 0, 300));
		Run (0.02f);
		// Under seed 1, some but not all of the 50 explosions drop health.
		Assert.InRange (Count ("health(Clone)"), 1, 49);
		Run (4.9f);
		// At 4.92 s all 50 explosions remain; by 5.02 s they are gone and each has added a spawn
		// point owed.
		Assert.Equal ((50, 0), (Count ("explosion(Clone)"), spawnerAI.spawns));
		Run (0.1f);
		Assert.Equal ((0, 50), (Count ("explosion(Clone)"), spawnerAI.spawns));
	}

	// Enemy shots
	[Fact]
	public void EnemyShotsGoOnAnObstacle ()
	{
		Play ();
		Vector3 wall = GameObject.Find ("wall").transform.position;
		Spawn (Prefabs.cannon.GetComponent<Cannon> ().projectile, wall);
		Spawn (Prefabs.trucker.GetComponent<Cannon> ().projectile, wall);
		GameObject white = Spawn (Prefabs.plane.GetComponent<Cannon> ().projectile, wall);
		Run (0.02f);
		// Bullets and mines placed inside the wall go at once. The white shot bursts to scale 24.5
		// instead.
		Assert.Equal (0, Count ("bullet(Clone)") + Count ("mine(Clone)"));
		Assert.Equal (24.5f, white.transform.localScale.x);
	}

	[Fact]
	public void WhiteShotBurstsAtTwoSecondsStopsHurtingThenShrinksAway ()
	{
		Play ();
		GameObject white = Spawn (Prefabs.plane.GetComponent<Cannon> ().projectile, new Vector3 (0, 0, 300));
		Run (2.02f);
		// At 2.02 s the white shot has burst, still hurts with the Bullet tag and plays its sound.
		// It is untagged by 2.22 s and gone by 3.02 s.
		Assert.Equal ((24.5f, "Bullet"), (white.transform.localScale.x, white.tag));
		Assert.True (white.GetComponent<AudioSource> ().isPlaying);
		Run (0.2f);
		Assert.Equal ("Untagged", white.tag);
		Run (0.8f);
		Assert.Equal (0, Count ("whitebullet(Clone)"));
	}

	[Fact]
	public void BulletdotHomesOnThePlayer ()
	{
		Play ();
		GameObject dot = Spawn (Prefabs.chopper.GetComponent<Cannon> ().projectile, new Vector3 (0, 30, 0));
		Run (0.04f);
		// Placed 30 units above the player, the dot moves straight down at 100 per second after
		// two frames.
		Assert.Equal (-100, dot.GetComponent<Rigidbody> ().velocity.y, 2);
	}

	// Portal
	[Fact]
	public void PortalSwapsTheSceneryOnlyOnceFlashesAndSwapsTheMusic ()
	{
		Play ();
		GameObject gate = GameObject.Find ("portal");
		Nerd.transform.position = gate.transform.position;
		Run (0.02f);
		// One frame inside the portal removes the space scenery and the portal itself and adds one
		// lava clone. It also clears the skybox, stops the music and plays the second music and
		// the portal sound.
		Assert.Equal ((0, 1, 0), (Count ("space"), Count ("lava(Clone)"), Count ("portal")));
		Assert.Null (RenderSettings.skybox);
		Assert.Equal ((false, true, true), (CameraSounds [0].isPlaying, CameraSounds [1].isPlaying, CameraSounds [3].isPlaying));
		Run (1);
		// Within a second the flash has faded to alpha 0 and ended.
		Assert.Equal ((0f, false), (Hud.myCG.alpha, Hud.flash));
		Spawn (gate.transform, Nerd.transform.position);
		Run (0.02f);
		// A second portal, cloned from the first, still swaps the scenery only once: no new lava,
		// yet the flash starts again at 0.98 after one frame.
		Assert.Equal ((1, 0), (Count ("lava(Clone)"), Count ("portal(Clone)")));
		Assert.Equal (0.98f, Hud.myCG.alpha, 3);
	}

	// Menu disc
	[Fact]
	public void DiscSpins ()
	{
		Run (0.2f);
		// After ten frames the disc's yaw reads 330.
		Assert.Equal (330, GameObject.Find ("disc").transform.localEulerAngles.y, 1);
	}

	// The start says what it does not know and goes on.
	[Fact]
	public void ExampleSaysWhatItDoesNotKnowAndGoesOn ()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		// fly is an unknown verb and nowhere names no object, so both print not understood. click
		// exit quits during the frame that wait 0.02 runs, the loop then stops before reading wait
		// 1, and Main prints quit last.
		Console.SetIn (new StringReader ("fly\nclick nowhere\nclick exit\nwait 0.02\nwait 1\n"));
		Console.SetOut (output);
		Program.Main ();
		Console.SetOut (console);
		string[] lines = output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal (new[] { "not understood: fly", "not understood: click nowhere" }, lines.Take (2));
		Assert.Equal ("quit", lines.Last ());
	}
}
