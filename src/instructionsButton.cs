using UnityEngine;

public class instructionsButton : MonoBehaviour {
	public AudioClip beep;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown() {
		GetComponent<AudioSource> ().PlayOneShot (beep);
		// Position 2 is controls. The beep needs an AudioSource on this object.
		MenuCamera.menuPosition = 2;
	}
}
