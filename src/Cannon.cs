using UnityEngine;

/// <summary>
/// Turret that drifts randomly, turns toward the player and fires on a timer. Two player hits
/// destroy it by default.
/// </summary>
public class Cannon : MonoBehaviour
{

	public float fireRate = 3; //rate at shooting
	private Transform target;
	public Rigidbody projectile; //bullet
	private float nextFire; //time fire check
	private float nextMove; // time move check
	public int health = 2; //hp's
	public Rigidbody explosion; //blowup prefab
	public AudioSource[] sounds;
	public AudioSource audio1;
	public AudioSource audio2;

// Use this for initialization
	void Start ()
	{
		target = GameObject.FindWithTag ("Player").transform;
//spawn rotation as it moves towards player
		GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * UnityEngine.Random.Range(-100, 100));
		GetComponent<Rigidbody>().AddForce(gameObject.transform.right * UnityEngine.Random.Range(-100, 100));
		GetComponent<Rigidbody>().AddForce(gameObject.transform.up * UnityEngine.Random.Range(-100, 100));
		sounds = GetComponents<AudioSource> ();
		audio1 = sounds [0];
		// Needs at least two AudioSources on this object: 0 for firing, 1 for being hit.
		audio2 = sounds [1];
	}
	
	// Update is called once per frame
	void Update ()
	{
//cannon spins towards player
		if (target != null) {
			Quaternion targetRotation = Quaternion.LookRotation (target.position - transform.position);
			// Turns a deltaTime * 3 share of the remaining angle each frame, so it eases toward
			// the player.
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 3);
		}
// fire timer
		if (Time.time > nextFire) {
			//fire noise
			audio1.Play ();
			// nextFire starts at 0, so the first shot fires on the first frame.
			nextFire = Time.time + fireRate;
			// The shot spawns 1 unit above the centre along local up.
			Rigidbody clone = Instantiate (projectile, gameObject.transform.position + gameObject.transform.right * 0 + gameObject.transform.forward * 0 + gameObject.transform.up * 1, transform.rotation) as Rigidbody;
			// Shot force grows with bulletdanger: 2000 plus 10 per point, e.g. 5 gives 2050.
			clone.GetComponent<Rigidbody>().AddForce (clone.transform.forward * (2000+spawnerAI.bulletdanger*10));
		}
//move timer
		if (Time.time > nextMove) {
			// Every 2 s spin is cleared and a new random push adds to the current velocity.
			nextMove = Time.time + 2;
//spawn rotation as it moves towards player
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			GetComponent<Rigidbody>().AddForce(gameObject.transform.forward * UnityEngine.Random.Range(-100, 100));
			GetComponent<Rigidbody>().AddForce(gameObject.transform.right * UnityEngine.Random.Range(-100, 100));
			GetComponent<Rigidbody>().AddForce(gameObject.transform.up * UnityEngine.Random.Range(-100, 100));
		}
//if hp's to low
		if (health <= 0) {
			// Death spawns the explosion, which may drop health, and adds 10 points.
			Instantiate (explosion, gameObject.transform.position, transform.rotation);
			Destroy (gameObject);
			Gui.score +=10;
		}
	}
//if player bullets hit cannon
		void OnTriggerEnter (Collider col)
	{
			// Each Pbul shot costs one health and is removed. The death check runs on the next
			// Update.
			if (col.gameObject.tag == "Pbul") {
			//hurt noise
			audio2.Play();
			health--;
			Destroy (col.gameObject);
		}
	}
}
