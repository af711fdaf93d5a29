using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// What event will trigger the animation.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Paired True and False members fire on only one state of the event.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}
}
