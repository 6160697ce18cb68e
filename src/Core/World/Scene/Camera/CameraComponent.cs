/*
 * Abstract camera modifier that is set up, torn down, and updated each frame to adjust positions
 * passed by ref.
 */
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Camera
{
	public abstract class CameraComponent
	{
		public	abstract void Init();
		public  abstract void Destroy();
		public	abstract void Update( Quaternion sourceRot, ref Vector3 sourcePos, ref Vector3 targetPos, ref Vector3 upPos );
	}
}
