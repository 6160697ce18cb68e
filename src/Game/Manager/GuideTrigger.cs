/*
 * Guide trigger kinds, plus wheel result kinds numbered from Gold = 1.
 */
namespace Assets.Scripts.Game.Manager
{
	public enum GuideTrigger
	{
		None,
		Trigger_Star,
		Trigger_WheelResult,
		Trigger_NewMap
	}

	public enum GuideWheelResult
	{
		Gold = 1,
		Energy,
		Attack,
		Steal,
		Defense
	}
}
