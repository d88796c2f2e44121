using UnityEngine;

public class diskRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 3 degrees per frame, so spin speed follows frame rate.
		transform. Rotate(0, -3, 0);
	}
}
