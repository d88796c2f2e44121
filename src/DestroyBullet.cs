using UnityEngine;

public class DestroyBullet : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// This object removes itself four seconds after spawning, hit or not.
		Destroy (gameObject, 4);
	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Obstacle") {
			Destroy (gameObject);
		}
	}
}
