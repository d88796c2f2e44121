using UnityEngine;

public class backButton1 : MonoBehaviour {

	public AudioClip beep;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		GetComponent<AudioSource> ().PlayOneShot (beep);
		// Back goes to position 1, not the main screen at 0.
		MenuCamera.menuPosition = 1;
	}
}
