/*
 * Layer values are explicit and not contiguous; 2, 3, 5 and 6 are unused.
 */
namespace Assets.Scripts.Core.World
{
	public enum GameLayerType
	{
		BackGroundLayer = 0,
		SceneLayer = 1,
		FaceLayer = 4,
		WindowLayer = 7,
		TipLayer = 8,
		LoadingLayer = 9,
		TopLayer = 10
	}
}
