namespace DragonBones
{
	/// <zh_CN>
	/// 显示对象类型。
	/// </zh_CN>
	/// <en_US>
	/// The display type
	/// </en_US>
	public enum DisplayType
	{
		/// <zh_CN>
		/// 图片。
		/// </zh_CN>
		/// <en_US>
		/// Image.
		/// </en_US>
		Image,
		
		/// <zh_CN>
		/// 骨架。
		/// </zh_CN>
		/// <en_US>
		/// Armature.
		/// </en_US>
		Armature,
		
		/// <zh_CN>
		/// 网格。
		/// </zh_CN>
		/// <en_US>
		/// Mesh.
		/// </en_US>
		Mesh
	}
}
