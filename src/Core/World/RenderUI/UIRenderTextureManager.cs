/*
 * Keeps a linked list of UI render-texture units, creates them through AddUnit, and forwards
 * per-frame Update and LateUpdate calls, the surface reset ReLife and teardown to each one. A unit
 * enters the list only if its Build succeeds. RemoveUnit and the manager's Destroy both call
 * Disable and then Destroy on a unit before dropping it from the list.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;

namespace Assets.Scripts.Core.World.RenderUI
{
    public class UIRenderTextureManager : BaseManager
    {
        private LinkedList<UIRenderTextureUnit> unitList = new LinkedList<UIRenderTextureUnit>();

        public static UIRenderTextureManager Instance
        { get { return SingletonProvider<UIRenderTextureManager>.Instance; } }

        public UIRenderTextureManager() { }

        public override void Init()
        {
        }

        public override void Destroy()
        {
            foreach (var unit in unitList)
            {
                unit.Disable();
                unit.Destroy();
            }
            unitList.Clear();
        }

        //--------------------------------------------------------------
        // Reset all unit, because the gLRenderSurface has changed
        public void ReLife()
        {
            foreach(var unit in unitList)
            {
                unit.ReLife();
            }
        }
        //--------------------------------------------------------------
        public override void Update()
        {
            // The next node is read before Update is called, so a unit that removes itself through
            // RemoveUnit during its own update does not break the walk.
            var node = unitList.First;
            while(node != null)
            {
                var unit = node.Value;
                node = node.Next;

                unit.Update();
            }
        }
        //--------------------------------------------------------------
        public void LateUpdate()
        {
            var node = unitList.First;
            while (node != null)
            {
                var unit = node.Value;
                node = node.Next;

                unit.LateUpdate();
            }
        }
        //--------------------------------------------------------------
        public T AddUnit<T>(string param, Action<UIRenderTextureUnit> callback, object data = null) where T : UIRenderTextureUnit, new()
        {
            var unit = new T();
            unit.Data = data;
            // If Build fails, null is returned and the unit is never listed, so callers must check
            // the result. Data is assigned before Build, so OnData runs before OnBuild.
            if (unit.Build(param, callback) == false) return null;

            unitList.AddLast(unit);
            return unit;
        }
        //--------------------------------------------------------------
        public void RemoveUnit(UIRenderTextureUnit unit)
        {
            if (unit == null) return;

            unit.Disable();
            unit.Destroy();
            unitList.Remove(unit);
        }
    }
}
