using UnityEngine;

public class playButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		// Statics survive scene loads, so game state is reset here before loading scene 1.
		Gui.score = 0;
		PlayerMovement._dashing = 0;
		spawnerAI.spawns = 25;
		spawnerAI.healthUnlikely = 0;
		spawnerAI.bulletdanger = 0;
		spawnerAI.enemyTypesUnlocked = 2;
		Application.LoadLevel(1);
	}
}
