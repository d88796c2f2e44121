using UnityEngine;

public class WhiteBulletScript : MonoBehaviour
{
	private float timer = 0;
	private int stage = 0;
	// Use this for initialization
	void Start ()
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		//stages of white bullet
		//big
		if (timer > 2 && stage == 0) {
			transform.localScale = new Vector3 (25, 25, 25);
			GetComponent<AudioSource> ().Play ();
			stage = 1;
		}
		//stop big
		if (timer > 2.2 && stage == 1) {
			// After 0.2 s at full size the tag is cleared, so tag checks such as Gui's Bullet test
			// stop matching.
			transform.gameObject.tag = "Untagged";
			stage = 2;
		}
		//shrink
		if (timer > 2) {
			Vector3 now = transform.localScale;
			if (now.x > 0) {
				// Shrinks by 0.5 per frame, so from 25 it takes 50 frames. Speed follows frame
				// rate.
				transform.localScale -= new Vector3 (.5f, .5f, .5f);
			}
		}
		//destory
		if (transform.localScale.x <= 0) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		//if it hits anything it will blow up right away
		if (col.gameObject.tag == "Obstacle") {
			// Because the check is > 2, the burst starts on the next frame.
			timer = 2;
		}
	}
}
