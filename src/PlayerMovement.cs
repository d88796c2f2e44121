/*
 * Moves the player's CharacterController from input, and sets the static _dashing that FireScript
 * also checks: 1 normally, 4 while Boost is held.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

	private CharacterController _controller;
	[SerializeField]
	private float _moveSpeed = 5;
	public static int _dashing = 0;

	// Use this for initialization
	void Start ()
	{
		_controller = GetComponent <CharacterController> ();
	}

	// Update is called once per frame
	void Update ()
	{
		// _dashing is written at the end of Update, so this branch acts on last frame's Boost
		// state; playButton sets it to 0, which takes the else branch with zero speed for one
		// frame.
		if (_dashing == 1) {
			Vector3 inputVector = new Vector3 (
                                      Input.GetAxis ("Horizontal"),
                                      Input.GetAxis ("Height"),
                                      Input.GetAxis ("Vertical"));

			Vector3 moveVector = inputVector * (_moveSpeed * _dashing);
			moveVector = transform.TransformDirection (moveVector);
			_controller.Move (moveVector * Time.deltaTime);
//buffs you some FOV when boosting
			if (Camera.main.fieldOfView > 60) {
				Camera.main.fieldOfView -= Time.deltaTime * 50;
			}
		} else {
			Vector3 inputVector = new Vector3 (
                                      Input.GetAxis ("Horizontal") / 3,
                                      Input.GetAxis ("Height") / 3,
                                      1);
            
			// Boost forces forward input to 1 and damps steering to a third; e.g. speed 5 times 4
			// gives 20 units a second forward.
			Vector3 moveVector = inputVector * (_moveSpeed * _dashing);
			moveVector = transform.TransformDirection (moveVector);
			_controller.Move (moveVector * Time.deltaTime);
//returning normal FOV after letting go of boost button
			if (Camera.main.fieldOfView < 80) {
				Camera.main.fieldOfView += Time.deltaTime * 100;
			}

		}      
 
 
 
//if controller.isGrounded
		if (_controller.isGrounded) {
		}
		//boost   
		if (Input.GetButton ("Boost")) {
			_dashing = 4;
			gameObject.GetComponent<ParticleSystem> ().enableEmission = true;
		} else {
			_dashing = 1;
			gameObject.GetComponent<ParticleSystem> ().enableEmission = false;
		}
	}
}
