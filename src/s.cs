using UnityEngine;

/// <summary>
/// Calls Play every frame, which restarts the clip each frame.
/// </summary>
public class s : MonoBehaviour {
	void Start () {

	}
	
	void Update () {
		transform.audio.Play();
	}
}
