/*
 * Keeps facing the main camera while steering its Rigidbody at the Player at 100 units a second.
 */
using UnityEngine;

public class bulletdot : MonoBehaviour {
	private Transform look;
	private Transform target;
    // Use this for initialization
    void Start () {
		look = GameObject.FindWithTag ("MainCamera").transform;
		target = GameObject.FindWithTag ("Player").transform;
    }
    
    // Update is called once per frame
    void Update () {
		if (target != null) {
			transform.LookAt (look);

			// Normalizing keeps the speed at 100 at any distance.
			Vector3 targ = (target.position - gameObject.GetComponent<Rigidbody> ().position).normalized;
			gameObject.GetComponent<Rigidbody>().velocity = targ * 100;
		}

    }
}
