/*
 * Base for the mouse components: each subclass raises MouseEvent with its own GameObject as sender
 * and either null or its own EventArgs subclass.
 */
using UnityEngine;
using System;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.UI.Event
{
    /// <summary>
    /// UI鼠标事件的抽象基类
    /// </summary>
    public abstract class UIMouseEvent : MonoBehaviour
    {
        public EventHandler<EventArgs> MouseEvent { get; set; }
    }
}
