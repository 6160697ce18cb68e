/*
 * Runs a heartbeat as a coroutine hosted on GameWorld, sending a CSPing through NetManager every
 * 50 seconds. Start and Stop share pingState and the stored enumerator. Start does nothing while a
 * heartbeat is running, and Stop clears the flag and halts the coroutine so that a later Start
 * begins a fresh one.
 */
using System.Collections;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Game.Message;
using UnityEngine;

namespace Assets.Scripts.Game.Net {
    public class NetPing {
        public bool pingState = false;
        private IEnumerator pingRoutine;

        public static NetPing Instance {
            get {
                return SingletonProvider<NetPing>.Instance;
            }
        }

        /// <summary>
        /// 开启心跳
        /// </summary>
        public void Start()
        {
            if (pingState) return;
            pingState = true;
            pingRoutine = PingHandler();
            GameWorld.Instance.StartCoroutine(pingRoutine);
        }
        /// <summary>
        /// 关闭心跳
        /// </summary>
        public void Stop()
        {
            pingState = false;
            if (pingRoutine != null)
            {
                GameWorld.Instance.StopCoroutine(pingRoutine);
                pingRoutine = null;
            }
        }

        private IEnumerator PingHandler()
        {
            while (true)
            {
                // The flag is checked on each cycle, so the loop also ends if pingState is cleared
                // without stopping the coroutine.
                if (!pingState)
                {
                    break;
                }
                NetManager.SendMessage(new CSPing());
                yield return new WaitForSeconds(50);
            }
        }
    }
}
