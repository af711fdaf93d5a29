using UnityEngine;

/// <summary>
/// Starts the clip and, once it has ended, starts it again, so it plays on without restarting.
/// </summary>
public class s : MonoBehaviour {
	void Start () {

	}
	
	void Update () {
		if(!transform.audio.isPlaying)
			transform.audio.Play();
	}
}
