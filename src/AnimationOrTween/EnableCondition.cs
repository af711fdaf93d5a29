using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the game object if it's currently disabled when it receives the Play() command.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Controls how a disabled object reacts to a play request.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
