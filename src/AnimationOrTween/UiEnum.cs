/*
 * Enumerations for play direction, disable and enable conditions, and triggers; Direction and
 * DisableCondition both use -1, 0 and 1 with matching reverse and forward meanings.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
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
}
