using UnityEngine;

/// <summary>
/// apply_brakes is true while the brake key (Space) is held.
/// </summary>
public class CarController : MonoBehaviour {
	public static bool apply_brakes;

	void Update () {
		apply_brakes = Input.GetKey(KeyCode.Space);
	}
}
