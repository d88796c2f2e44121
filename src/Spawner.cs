using UnityEngine;

public class Spawner : MonoBehaviour {
	private float time = 0;
	public Rigidbody trucker;
	public Rigidbody cannon;
	public Rigidbody plane;
	public Rigidbody chopper;
	/// <summary>
	/// done limits each spawner to a single enemy.
	/// </summary>
	int done = 0;
    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
	void Update () {
		time += Time.deltaTime;
//spawn enemies every 6 seconds
		if (time >=6 &done<1)
        {
			// The int upper bound is exclusive, so enemyTypesUnlocked of 2 allows only trucker and
			// cannon. A value of 4 allows all four.
			int enemyType = UnityEngine.Random.Range(0,spawnerAI.enemyTypesUnlocked);
			if (enemyType == 0) {
				//spawn truck car thing
				Instantiate (trucker, gameObject.transform.position, transform.rotation); 
				done = 1;
			}
			if (enemyType == 1) {
				//spawn cannon
				Instantiate (cannon, gameObject.transform.position, transform.rotation); 
				done = 1;
			}
			if (enemyType == 2) {
				//spawn plane
				Instantiate (plane, gameObject.transform.position, transform.rotation); 
				done = 1;
			}
			if (enemyType == 3) {
				//spawn chopper
				Instantiate (chopper, gameObject.transform.position, transform.rotation); 
				done = 1;
			}
        }
//spawns dissapear after 10 seconds
		if (time >= 10) {
			// The spawner removes itself at 10 s, four seconds after it spawns.
			Destroy (gameObject);
		}
    }
}
