using UnityEngine;

/// <summary>
/// The mission panel; isMissionTyping is set when the player leaves it.
/// </summary>
public class Missions : MonoBehaviour {
	public bool isMissionTyping;
}
