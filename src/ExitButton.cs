/*
 * Quits the application when this object's collider gets a mouse click.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {




	void OnMouseDown() {
		Application.Quit();
	}
}
