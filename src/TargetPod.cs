using UnityEngine;

/// <summary>
/// Turns the arrow to look at its target; the scripts enable one TargetPod at a time.
/// </summary>
public class TargetPod : MonoBehaviour {
	public Transform target;

	void Update () {
		transform.LookAt(target);
	}
}
