using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition used by Tween components and Play Tween Actions.
	/// </summary>

	public enum Trigger
	{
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
		OnSelectFalse,
	}

	/// <summary>
	/// Direction that a tween will play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values match the sign of play direction, and Toggle at 0 takes neither sign.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Whether or now a tween can be disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These values match Direction: a tween is disabled once it finishes playing in the
		/// direction with the same sign.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the target game object is initially disabled.
	/// This only applies to the Play Tween Action, as Tween components obviously won't get executed on a disabled game object.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, so an unset field leaves a disabled target as it is.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
