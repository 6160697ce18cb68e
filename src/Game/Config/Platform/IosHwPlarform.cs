/*
 * Declares a BasePlatform subclass with an empty constructor and no overrides, so all its platform
 * behavior comes unchanged from BasePlatform.
 */
using UnityEngine;

using Assets.Scripts.Core.Manager;

using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.State;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Facebook.Unity;

namespace Assets.Scripts.Game.Config.Platform
{
    public class IosHwPlarform : BasePlatform
    {
		public IosHwPlarform()
		{
			
		}
    }
}
