/*
 * Event kinds numbered 10 and 11 rather than from 0.
 */
namespace DragonBones
{
	public enum EventType
	{
		Frame = 10,
		Sound = 11
	}
}
