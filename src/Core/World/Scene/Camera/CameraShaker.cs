/*
 * Adds the animated motion of a loaded shaker model to the camera's source and target positions.
 * Init loads the model and, in its load callback, looks up the camera and camera-target
 * transforms. Until both transforms are found, Update does nothing. After that, the offsets are
 * measured from the transforms' positions on the first update and added to the positions every
 * frame.
 */
using Assets.Scripts.Core.World.Scene.Element;
using UnityEngine;

namespace Assets.Scripts.Core.World.Scene.Camera
{
    public class CameraShaker : CameraComponent
    {
        public ModelEntiy camera { get; private set; }
        private Transform sourceTrans;
        private Transform targetTrans;

        private Vector3 sourceBase = Vector3.zero;
        private Vector3 targetBase = Vector3.zero;

        public CameraShaker() { }

        public override void Init()
        {
            if (camera == null)
            {
                camera = new ModelEntiy("Battle/camera_shaker");
                camera.Load((obj) =>
                {
                    sourceTrans = camera["Camera001"];
                    targetTrans = camera["Camera001.Target"];
                }, false);
            }
        }

        public override void Destroy()
        {
            if (camera != null)
            {
                camera.Destroy();
                camera = null;
            }
            sourceTrans = null;
            targetTrans = null;
        }

        public override void Update(Quaternion sourceRot, ref Vector3 sourcePos, ref Vector3 targetPos, ref Vector3 upPos)
        {
            if (camera == null || sourceTrans == null || targetTrans == null)
                return;

            camera.Update();
            // Zero in both bases means they have not been captured yet, so the base positions are
            // recorded on the first update after loading.
            if (sourceBase == Vector3.zero && targetBase == Vector3.zero)
            {
                sourceBase = sourceTrans.position;
                targetBase = targetTrans.position;
            }

            sourcePos = sourcePos + (sourceTrans.position - sourceBase);
            targetPos = targetPos + (targetTrans.position - targetBase);
        }
    }
}
