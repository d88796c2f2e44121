using UnityEngine;

public class resetScript : MonoBehaviour {
	public AudioClip beep;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		GetComponent<AudioSource> ().PlayOneShot (beep);
		Gui.score = 0;
		// Also clears the saved high score, and MenuHighScore shows 0 on the next frame.
		PlayerPrefs.SetInt ("Highscore", 0);
	}
}
