/*
 * Fires player bullets while Fire1 is held, alternating right and left barrels, and holds fire
 * while boosting or while the Gui on the Nerd object still counts down damage time.
 */
using UnityEngine;

public class FireScript : MonoBehaviour
{

	public float fireRate = 0.2f;
	public Rigidbody projectile;
	private float nextFire;
	public AudioClip shoot;
	[SerializeField]
	private int whichHand = 0;
// Update is called once per frame
	void Update ()
	{

		// _dashing is 1 only when not boosting; at fireRate 0.2 a held button gives about five
		// shots a second.
		if (Input.GetButton ("Fire1") && PlayerMovement._dashing == 1 && Time.time > nextFire) {
                        
			// The cooldown is spent even when the hurt check below blocks the shot.
			nextFire = Time.time + fireRate;
			GameObject NERD = GameObject.Find ("Nerd");
			Gui gui = NERD.GetComponent<Gui> ();
			if (gui.hurtime <= 0) {
//right hand = 0
				if (whichHand == 0) {
					GetComponent<AudioSource> ().PlayOneShot (shoot);
					Rigidbody clone = Instantiate (projectile, GameObject.Find ("rightbarrel").transform.position, transform.rotation) as Rigidbody;
					clone.velocity = transform.TransformDirection (Vector3.forward * 30);
				} else if (whichHand == 1) {
					GetComponent<AudioSource> ().PlayOneShot (shoot);
					Rigidbody clone = Instantiate (projectile, GameObject.Find ("leftbarrel").transform.position, transform.rotation) as Rigidbody;
					clone.velocity = transform.TransformDirection (Vector3.forward * 30);
				}
		//alternate barrels
				whichHand++;
				if (whichHand > 1) {
					whichHand = 0;
				}
			}             
		}      
	}
}
