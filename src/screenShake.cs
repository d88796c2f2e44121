using UnityEngine;

/// <summary>
/// Shakes the camera holster while shake runs down. Gui sets shake on every hit.
/// </summary>
public class screenShake : MonoBehaviour
{
	public float shake = 0; //shake time left
	public float amount = 0.2f; //how far it moves
	private Vector3 rest; //rest point

	// Use this for initialization
	void Start ()
	{
		rest = transform.localPosition;
	}

	// Update is called once per frame
	void Update ()
	{
		if (shake > 0) {
			transform.localPosition = rest + new Vector3 (Random.Range (-amount, amount), Random.Range (-amount, amount), Random.Range (-amount, amount));
			shake -= Time.deltaTime;
		} else {
			transform.localPosition = rest;
		}
	}
}
