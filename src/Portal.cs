using UnityEngine;

public class Portal : MonoBehaviour
{

	public Transform target;
	public GameObject space;
	public GameObject lava;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (target != null) {
			// Faces the target each frame while one is set.
			transform.LookAt (target);
		}
	}

	void OnTriggerEnter (Collider col)
	{
//when you touch the portal
		if (col.gameObject.tag == "Player") {
//visual
			GameObject NERD = GameObject.Find ("Nerd");
			Gui gui = NERD.GetComponent<Gui> ();
			gui.flash = true;
			// The overlay restarts at full opacity on every entry, and Gui fades it out.
			gui.myCG.alpha = 1;
			//skybox destroyed
			if (gui.portals == 0) {
				// portals limits the scene swap to the first portal touched.
				RenderSettings.skybox = null;
//portal count only allows you to switch levels onece
				gui.portals = 1;
//new level is spawned
				Instantiate (lava);
				Destroy (space);
			}
			//portal noise
			AudioSource[] sounds = Camera.main.gameObject.GetComponents<AudioSource> ();
			// Main camera AudioSource 3 is the portal sound. Sources 0 and 1 are swapped only if 0
			// is still playing.
			sounds [3].Play ();//varible index is from the unity script in main camera
			//stops first background noise and plays second. (Music pauses)
			if (sounds [0].isPlaying) {					
				sounds [0].Stop ();
				sounds [1].Play ();
			}
			//destroy portal once completed or finished
			Destroy (gameObject);
		}
	}
}
