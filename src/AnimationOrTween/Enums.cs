namespace AnimationOrTween
{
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
	/// The direction the tween should play in, based on the state of the \ref EventDelegate
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, so the value can serve as a sign; Toggle is 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Flags indicating when and if to disable an object when the tween finishes
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same sign convention as Direction, with 0 meaning the object is never disabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Flags indicating whether to enable an object immediately or or only when the tween is done
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
