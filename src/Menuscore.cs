using UnityEngine;

public class Menuscore : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Set once on Start from the static score left by the last game.
		TextMesh _score = GetComponent<TextMesh> ();
		_score.text = "Score: " + Gui.score;
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
