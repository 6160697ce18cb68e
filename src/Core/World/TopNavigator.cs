/*
 * Declares a generic navigator over a ViewData type that adds nothing to the ViewNavigator base
 * except an empty constructor.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.View;
using UnityEngine;

namespace Assets.Scripts.Core.World
{
    class TopNavigator<T> : ViewNavigator where T : ViewData, new()
    {
        public TopNavigator()
        {
        }
    }
}
