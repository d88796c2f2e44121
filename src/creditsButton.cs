using UnityEngine;

public class creditsButton : MonoBehaviour {
	public AudioClip beep;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown() {
		GetComponent<AudioSource> ().PlayOneShot (beep);
		// Position 3 is credits. The beep needs an AudioSource on this object.
		MenuCamera.menuPosition = 3;
	}
}
