/*
 * Invokes a registered callback once per frame while the left mouse button is held, until Close
 * clears the callback.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Core.World.UI 
{
    public class UIClickScreen : MonoBehaviour
    {
        private Action callBack;

        public UIClickScreen()
        {
        }

        public void SetClickCallBack(Action callBack)
        {
            this.callBack = callBack;
        }
        void Update()
        {
            // GetMouseButton stays true for every frame the button is down, so one long press can
            // fire the callback many times.
            if (Input.GetMouseButton(0) && callBack != null)
            {
                callBack();
            }
        }

        public void Close()
        {
            callBack = null;
        }
    }
}
