using UnityEngine;

public class scoretablebutton : MonoBehaviour {
	public AudioClip beep;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		GetComponent<AudioSource> ().PlayOneShot (beep);
		// Position 4 is the score table, also reached on game over.
		MenuCamera.menuPosition = 4;
	}
}
