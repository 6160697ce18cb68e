/*
 * Routes a jump request to a UI action, with type choosing between two id tables. Type 1 ids are
 * window ids: a few go to FuncOpenManager, and the rest are toggled through WindowManager. Type 2
 * ids switch home states, open the map, or otherwise become the scene id. Any other type does
 * nothing. The lazily created instance holds no state.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Net;
using UnityEngine;

namespace Assets.Scripts.Game.Manager
{
    class JumpManager
    {
        static JumpManager instance;

        public JumpManager(){}
        
        public static JumpManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new JumpManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Type defaults to 1, so a bare id is treated as a window id.
        /// </summary>
        public void JumpUI(int id, int type = 1)
        {
            if (type == 1)
            {
                switch (id)
                {
                    case 2101:
                        FuncOpenManager.Singleton.OpenFriends();
                        break;
                    case 2104:
                        FuncOpenManager.Singleton.OpenRecallFriend();
                        break;
                    case 2103:
                        FuncOpenManager.Singleton.OpenFreeEnergy();
                        break;
                    // Hides every window first, then enters HOME_BUILD with argument 1 if that is
                    // not the current state; if it already is, window 1201 is toggled instead.
                    case 1201:
                        {
                            WindowManager.HideAllWindow(false, false);
                            if (Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.CurrentType != Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_BUILD)
                            {
                                Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.Run(Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_BUILD, 1);
                            }
                            else
                            {
                                WindowManager.ToggleView(1201);
                            }
                            break;
                        }
                    default:
                        WindowManager.ToggleView(id);
                        break;
                }
            }

            // Checked separately from the type 1 branch, but type cannot hold both values, so at
            // most one branch runs.
            if (type == 2)
            {
                switch (id)
                {
                    case 5://成就
                        // Each type 2 case hides all windows first, and a home state is entered
                        // only when it is not already current, so repeating the jump leaves that
                        // state as it is.
                        WindowManager.HideAllWindow(false, false);
                        if (Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.CurrentType != Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_WHEEL)
                            Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.Run(Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_WHEEL);
                        break;
                    case 6://建筑
                        WindowManager.HideAllWindow(false, false);
                        if (Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.CurrentType != Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_BUILD)
                            Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.Run(Assets.Scripts.Game.Moudles.Home.HomeState.HomeState.HomeStateType.HOME_BUILD);
                            
                        break;
                    case 4://星图
                        WindowManager.HideAllWindow(false, false);
                        FuncOpenManager.Singleton.OpenMap();                        
                        break;
                    default://场景切到指定星球
                        WindowManager.HideAllWindow(false, false);
                        // Any unlisted type 2 id is used as the target scene id, so callers must
                        // pass an id the scene manager accepts.
                        SceneManager.Instance.CurrentScene = id;
                        break;
                }
            }

        }
    }
}
