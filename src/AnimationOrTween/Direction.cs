using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// The direction that the animation should play in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signed so the value can multiply a play direction; 0 means flip the current one.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
