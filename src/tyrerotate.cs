/*
 * Spins this wheel 4 degrees about X each frame, unless CarController.apply_brakes is true.
 */
using UnityEngine;

public class tyrerotate : MonoBehaviour {
	void Start () {

	}
	
	void Update () {
		if (CarController.apply_brakes !=true) {
						transform.Rotate (4f, 0f, 0f);
				}
	}
}
