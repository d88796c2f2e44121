using UnityEngine;

public class ExplosionScript : MonoBehaviour
{
	private float time = 0;
	public Rigidbody health;

	// Use this for initialization
	void Start ()
	{
		// The int upper bound is exclusive, so the heal drop chance is 1 in (10 + healthUnlikely),
		// e.g. 1 in 10 at zero.
		int heal = Random.Range (0, 10 + spawnerAI.healthUnlikely);
		if (heal == 1) {
			Instantiate (health, gameObject.transform.position, transform.rotation); 
		}        
	}

	// Update is called once per frame
	void Update ()
	{
		time += Time.deltaTime;
		if (time >= 5) {
			Destroy (gameObject);
			// Each explosion adds one to spawnerAI.spawns when it expires.
			spawnerAI.spawns++;
		}
	}
}
