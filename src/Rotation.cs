using UnityEngine;

/// <summary>
/// Steers the truck: turns it about y by the horizontal input, turnSpeed degrees a second at full
/// input.
/// </summary>
public class Rotation : MonoBehaviour {
	public float turnSpeed = 60f;

	void Update () {
		transform.Rotate(0f, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0f);
	}
}
