/*
 * Armature kinds with explicit values 0, 1 and 2.
 */
namespace DragonBones
{
	/// <internal/>
	/// <private/>
	public enum ArmatureType
	{
		Armature = 0,
		MovieClip = 1,
        Stage = 2
	}
}
