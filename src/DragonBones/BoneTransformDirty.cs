/*
 * Dirty levels for a bone transform: none, self only, or all.
 */
namespace DragonBones
{
	/// <internal/>
	/// <private/>
	public enum BoneTransformDirty
	{
		None = 0,
		Self = 1,
		All = 2
	}
}
