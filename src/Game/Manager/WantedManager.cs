/*
 * Reads one value from the Wanted template: WantedExtraGold, the attackReward of the first wanted
 * template entry, or 0 when the list is null or empty. The template is fetched from
 * TemplateManager on every read rather than cached, and the singleton holds no state.
 */
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using UnityEngine;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
namespace Assets.Scripts.Game.Manager
{
    class WantedManager
    {
        static WantedManager instance;

        public static WantedManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new WantedManager();
                }
                return instance;
            }
        }

        private Wanted wanted
        {
            get
            {
                return TemplateManager.GetTemplate<Wanted>();
            }

        }

        public int WantedExtraGold
        {
            get
            {
                // Only index 0 is read, so later entries never affect the result.
                if (wanted.wantedTmpls != null && wanted.wantedTmpls.Count > 0)
                    return wanted.wantedTmpls[0].attackReward;
                return 0;
            }
        }

    }
}
