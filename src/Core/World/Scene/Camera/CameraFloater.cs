/*
 * Shifts the camera position and its up point by an offset that follows device tilt, and does
 * nothing on devices without an accelerometer. The target offset is quantized from the
 * acceleration reading. The current offset moves toward that target at a fixed speed, and it snaps
 * to the target when a step would overshoot.
 */
using Assets.Scripts.Core.World.Scene.Element;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Camera
{
    public class CameraFloater : CameraComponent
    {
        //震动相机的最大偏移量
        private const float MAX_X_OFFSET = 0.5f;
        private const float MAX_Y_OFFSET = 0.5f;

        private const float BASE_X_OFFSET = 0;
        private const float BASE_Y_OFFSET = -0.6f;
        private const float OFFSET_SPEED = 0.15f;

        //相机的当前偏移量
        private Vector3 sourceOffset = Vector3.zero;

        public CameraFloater() { }

        public override void Init()
        {
        }

        public override void Destroy()
        {
        }

        public override void Update(Quaternion sourceRot, ref Vector3 sourcePos, ref Vector3 targetPos, ref Vector3 upPos)
        {
            if (!SystemInfo.supportsAccelerometer)
                return;

            Matrix4x4 orientation = Matrix4x4.TRS(Vector3.zero, sourceRot, Vector3.one);
            // The doubled acceleration is clamped to [-1,1] and rounded to tenths. For x=0.27 this
            // gives 0.54, then floor(5.9)*0.1=0.5, which becomes 0.25 units along the camera's
            // right axis.
            Vector3 deltaX = orientation.MultiplyVector(Vector3.right) * MAX_X_OFFSET * Mathf.Floor(Mathf.Clamp(Input.acceleration.x * 2, -1f, 1f) * 10 + 0.5f) * 0.1f;
            // The vertical reading is measured relative to BASE_Y_OFFSET, so an acceleration of
            // -0.6 gives zero vertical offset.
            Vector3 deltaY = orientation.MultiplyVector(Vector3.up) * MAX_Y_OFFSET * Mathf.Floor(Mathf.Clamp((Input.acceleration.y - BASE_Y_OFFSET) * 2, -1f, 1f) * 10 + 0.5f) * 0.1f;
            Vector3 sourceOffsetTarget = deltaX + deltaY;

            //计算新的偏移量
            Vector3 newOffset = sourceOffsetTarget - sourceOffset;
            Vector3 directionBefore = newOffset.normalized;
            sourceOffset += directionBefore * Time.deltaTime * OFFSET_SPEED;

            Vector3 directionAfter = (sourceOffsetTarget - sourceOffset).normalized;
            // If the direction to the target has reversed, the step went past the target, so the
            // offset snaps to the target instead of oscillating around it.
            if (Vector3.Dot(directionBefore, directionAfter) < 0)
            {
                sourceOffset = sourceOffsetTarget;
            }
            //应用相机位置偏移
            sourcePos = sourcePos + sourceOffset;
            upPos = upPos + sourceOffset;
        }
    }
}
