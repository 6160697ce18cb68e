/*
 * Wraps a ModelEntiy so it can be shown inside UI. The constructor builds the entity from a name
 * and registers this object's Update as a per-frame action on GameWorld, which then drives the
 * entity's own Update. Loading, placement, animation and tint calls are forwarded to the entity.
 * Destroy both destroys the entity and unregisters the frame action; until it is called, GameWorld
 * keeps calling Update on this wrapper.
 */
using System;
using Assets.Scripts.Core.World.Scene.Element;
using Assets.Scripts.Game;
using UnityEngine;

namespace Assets.Scripts.Core.World.UI
{
    public class UIModel
    {
        public ModelEntiy model;

        public UIModel(String _name)
        {
            model = new ModelEntiy(_name);
            GameWorld.Instance.AddFrameAction(Update);
        }
        public void Load(Action<GameObject> callBack)
        {
            model.Load(callBack,true);
        }

        public void Update()
        {
            if(model != null)
            {
                model.Update();
            }
            
        }

        public void SetLocation(Transform parent,Vector3 localPosition,Vector3 localScale)
        {
            // model.obj exists only after Load has produced it, so placing the model earlier does
            // nothing; calling this from the load callback avoids that.
            if (parent == null || model.obj == null)
            {
                return;
            }
            // Moving the model onto the parent's layer makes it render with whatever draws the
            // parent's layer rather than keeping the layer it loaded with.
            NGUITools.SetLayer(model.obj, parent.gameObject.layer);
            model.obj.transform.parent = parent;
            model.obj.transform.localPosition = localPosition;
            model.obj.transform.localScale = localScale;
			model.obj.transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        public void PlayAnimation(String name)
        {
            if (model.obj != null)
            {
                // Animation requests on an object that is inactive in the hierarchy are dropped,
                // not queued for later.
                if (!model.obj.activeInHierarchy)
                {
                    return;
                }
                model.anim.Play(name, 1f);
            }
        }

        public void StopAnimation()
        {
            // Each link is checked because the animation component may be absent on a model that
            // has no clip or has not loaded yet.
            if (model != null && model.anim != null && model.anim.Animation != null)
            {
                model.anim.Animation.Stop();
            }
        }

        public void SetColor(Color color)
        {
            if (model != null)
            {
                model.SetTintColor(color);
            }
        }

        public bool Equals(String name)
        {
            return model.name == name;
        }

        public void Destroy()
        {
            model.Destroy();
            GameWorld.Instance.RemoveFrameAction(Update);
        }
    }
}
