/*
 * Glides the menu camera toward one of five fixed poses chosen by the static menuPosition, which
 * the menu buttons and Gui write to switch screens. Each frame moves position 20 percent of the
 * remaining gap and rotation 5 percent, so the camera eases in rather than jumping.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{

	public static int menuPosition = 0;

	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		//main menu
		if (menuPosition == 0) {
			// Fixed per-frame factors make the glide speed depend on frame rate; e.g. a pose 10
			// units away is 8 away after one frame.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0f, 1, -10), 0.2f);
			Quaternion rot1 = Quaternion.AngleAxis (0, Vector3.right);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot1, 0.05f);
			if (Input.GetMouseButtonDown (0)) {
				menuPosition = 1;
			}
		}
		//little demo
		if (menuPosition == 1) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0f, -.5f, -10), 0.2f);
			Quaternion rot1 = Quaternion.AngleAxis (45, Vector3.right);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot1, 0.05f);
		}
		//controls menu
		if (menuPosition == 2) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (-5f, -.5f, -10), 0.2f);
			Quaternion rot1 = Quaternion.AngleAxis (45, Vector3.down);
			Quaternion rot2 = Quaternion.AngleAxis (45, Vector3.right);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot1 * rot2, 0.05f);
		}
		//credts menu
		if (menuPosition == 3) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (5f, -.5f, -10), 0.2f);
			Quaternion rot1 = Quaternion.AngleAxis (45, Vector3.up);
			Quaternion rot2 = Quaternion.AngleAxis (45, Vector3.right);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot1 * rot2, 0.05f);
		}
		//score table menu
		if (menuPosition == 4) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0f, 2.5f, -10), 0.2f);
			Quaternion rot1 = Quaternion.AngleAxis (45, Vector3.left);
			// Slerp clamps 10 to 1, so this pose's rotation snaps at once while its position still
			// eases.
			transform.rotation = Quaternion.Slerp (transform.rotation, rot1, 10.0f);
		}
	}   
}
