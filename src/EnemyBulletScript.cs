using UnityEngine;

public class EnemyBulletScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnTriggerEnter (Collider col)
	{
		// Only colliders tagged Obstacle remove the shot; other contacts are ignored here.
		if (col.gameObject.tag == "Obstacle") {
			Destroy (gameObject);
		}
	}
}
