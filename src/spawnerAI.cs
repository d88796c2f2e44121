using UnityEngine;

/// <summary>
/// Wave director of the game level. playButton resets its statics before each game.
/// </summary>
public class spawnerAI : MonoBehaviour
{
	public static int spawns = 25; //spawn points still owed
	public static int bulletdanger = 0; //enemy shot force
	public static int healthUnlikely = 0; //rarer heal drops
	public static int enemyTypesUnlocked = 2; //enemy types Spawner may pick
	public Rigidbody spawner; //spawn point prefab
	public Vector3 range = new Vector3 (40, 20, 40); //spawn area about this object
	private float time = 0;
	private float nextSpawn = 1; //time spawn check
	private float nextLevel = 30; //time difficulty check

	// Update is called once per frame
	void Update ()
	{
		time += Time.deltaTime;
//one spawn point a second while any are owed
		if (spawns > 0 && time >= nextSpawn) {
			nextSpawn = time + 1;
			Vector3 offset = new Vector3 (Random.Range (-range.x, range.x), Random.Range (-range.y, range.y), Random.Range (-range.z, range.z));
			Instantiate (spawner, transform.position + offset, transform.rotation);
			spawns--;
		}
//harder every 30 seconds
		if (time >= nextLevel) {
			nextLevel += 30;
			bulletdanger++;
			healthUnlikely++;
			if (enemyTypesUnlocked < 4) {
				enemyTypesUnlocked++;
			}
		}
	}
}
