using UnityEngine;

public class MenuHighScore : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		// Runs every frame. It saves Gui.score as the high score whenever it beats the stored
		// value, and a missing key reads as 0.
		TextMesh _highscore = GetComponent<TextMesh> ();
		_highscore.text = "Highscore: " + PlayerPrefs.GetInt ("Highscore");
		if (Gui.score > PlayerPrefs.GetInt ("Highscore")) {
			PlayerPrefs.SetInt ("Highscore", Gui.score);
			_highscore.text = "Highscore: " + PlayerPrefs.GetInt ("Highscore");
		}
	}
}
