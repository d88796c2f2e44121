using UnityEngine;

/// <summary>
/// HUD, lives, damage cooldown and camera placement. Other scripts find it on the object named
/// Nerd.
/// </summary>
public class Gui : MonoBehaviour
{

	[SerializeField]
	public int lives = 3;
	public Texture2D life;
	public Texture2D scoreBack;
	/// <summary>
	/// Static, so the menu scene can still read the final score after a level load.
	/// </summary>
	public static int score = 0;
	[SerializeField]
	public int portals = 0;
	public float flashtime = 0; //damage flash time
	[SerializeField]
	public float hurtime = 0; // damage time
	[SerializeField]
	public CanvasGroup myCG; // portal visual 
	public bool flash = false; //portal trigger
	private Transform camhit; // camera position
	public GUISkin redtext;
	// Use this for initialization
	void Start ()
	{
		camhit = GameObject.FindWithTag ("MainCamera").transform;
	}

	// Update is called once per frame
	void Update ()
	{
		// esc key to exit
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// menuPosition is static and survives the load, so set it before loading scene 0.
			lives = 3;
			score = 0;
			MenuCamera.menuPosition = 1;
			Application.LoadLevel (0);
		}
		
//--------------------camera clip--------------------//
		RaycastHit hit;
		// The ray points back, right and up from the player. Unity normalizes the direction. With
		// no hit, the camera sits 3 units along it. If geometry is within 4 units, it sits 1 unit
		// short of the hit so it does not pass through walls.
		Ray ray = new Ray (transform.position, transform.forward * -3 + transform.right + transform.up);
		if (Physics.Raycast (ray, out hit, 4)) {
			camhit.transform.position = hit.point - ray.direction * 1;
			Debug.DrawRay (ray.origin, ray.direction * hit.distance, Color.green);
		} else {
			camhit.transform.position = ray.origin + ray.direction * 3;
			Debug.DrawRay (ray.origin, ray.direction * 3, Color.red);
		}
//---------------------------------------------------//


		//timer for damage red flash
		if (hurtime > 0) {
			// While hurtime is above zero, damage, health pickups and firing are all blocked.
			hurtime -= Time.deltaTime;
		}

		//portal visual time will fade out to show screen again
		if (flash == true) {
			// Fades at one alpha unit per second, so a full portal flash lasts about a second.
			myCG.alpha = myCG.alpha - Time.deltaTime;
			if (myCG.alpha <= 0) {
				myCG.alpha = 0;
				flash = false;
			}
		}
	}

	void OnGUI ()
	{
		GUI.Label (new Rect (Screen.width - 120, 10, 110, 200), scoreBack);
		GUI.Label (new Rect (Screen.width - 105, 15, 110, 200), "" + score);
		GUI.skin = redtext;
 
		GUI.skin = null;
		//lives    
		if (lives == 1)
			GUI.Label (new Rect (10, 10, 32, 200), life);
		if (lives == 2) {
			GUI.Label (new Rect (10, 10, 32, 200), life);
			GUI.Label (new Rect (35, 10, 32, 200), life);
		}
		if (lives == 3) {
			GUI.Label (new Rect (10, 10, 32, 200), life);
			GUI.Label (new Rect (35, 10, 32, 200), life);
			GUI.Label (new Rect (60, 10, 32, 200), life);
		}
		//overboard heal buff
		if (lives > 3) {
			lives = 3;
		}
		//restart game
		if (lives <= 0) {
			// Game over shows the score table (position 4). It is set before the load for the same
			// static reason as Escape.
			MenuCamera.menuPosition = 4;
			Application.LoadLevel (0);
                        
		}
	}
	// death/hurt statments 
	void OnTriggerEnter (Collider col)
	{
		//enemy bullet hurts you
		if (col.gameObject.tag == "Bullet" && hurtime <= 0) {
			// A hit shakes the camera, plays main camera AudioSource 2, and starts a 1.2 s
			// invulnerability window.
			GameObject cam = GameObject.Find ("cameraHolster");
			screenShake camshake = cam.GetComponent<screenShake> ();
			camshake.shake = .5f;
			AudioSource[] sounds = Camera.main.gameObject.GetComponents<AudioSource> ();

			sounds [2].Play ();
			lives--;
			Destroy (col.gameObject);
			hurtime = 1.2f;
		}
		//crash into enemy plane
		if (col.gameObject.tag == "Enemy" && hurtime <= 0) {
			GameObject cam = GameObject.Find ("cameraHolster");
			screenShake camshake = cam.GetComponent<screenShake> ();
			camshake.shake = .5f;
			AudioSource[] sounds = Camera.main.gameObject.GetComponents<AudioSource> ();
			sounds [2].Play ();
			lives--;
			hurtime = 1.2f;
		}
		//picked up health blob
		if (col.gameObject.name == "health(Clone)" && hurtime <= 0) {
			AudioSource[] sounds = Camera.main.gameObject.GetComponents<AudioSource> ();
			sounds [4].Play ();//varible index is from the unity script in main camera
			if (lives < 3) {
				lives++;
			} else {
				score += 50;
			}
			Destroy (col.gameObject);
		}
		//touching a bulletdot
		if (col.gameObject.name == "bulletdot(Clone)") {
			AudioSource[] sounds = Camera.main.gameObject.GetComponents<AudioSource> ();
			sounds [5].Play ();//varible index is from the unity script in main camera
			Destroy (col.gameObject);
		}

	}
	//lava hurting
	void OnTriggerStay (Collider col)
	{
		// Stay rather than Enter, so remaining in lava costs another life each time the 1.2 s
		// window runs out.
		if (col.gameObject.tag == "hazard" && hurtime <= 0) {
			GameObject cam = GameObject.Find ("cameraHolster");
			screenShake camshake = cam.GetComponent<screenShake> ();
			camshake.shake = .5f;
			AudioSource[] sounds = Camera.main.gameObject.GetComponents<AudioSource> ();
			sounds [2].Play ();
			lives--;
			hurtime = 1.2f;
		}
	}
}
