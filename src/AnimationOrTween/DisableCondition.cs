using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Whether the game object will be disabled when the animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction, so a finished direction can be compared to this.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
