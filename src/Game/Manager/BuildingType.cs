/*
 * Kinds of placed objects, numbered 0 to 6 in declaration order.
 */
namespace Assets.Scripts.Game.Manager
{
	public enum BuildingType
	{
		land,
		scenery,
		building,
		decorate,
		traffic,
		person,
		flag
	}
}
