/*
 * Drives a 12-slot wheel highlight as a step counter on real time. StartRotate begins a constant
 * spin of 10 steps per second, and DecelerationRotate switches to an even slow-down that ends on a
 * chosen slot. Update advances the index by at most one step per frame. It fires OnUpdate on each
 * step and OnComplete when the target step is reached. Stop freezes both modes.
 */
using System;
using Assets.Scripts.Core.Manager;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class LuckWheelRotate : MonoBehaviour
    {
        private bool isAverage = false;
        private bool isDeceleration = false;

        /// <summary>
        /// 当前速度 每秒多少个子节点
        /// </summary>
        private float curSpeed;
        private int currentIndex = 0;
        private float runningTime = 0;//匀速旋转时已运行时间
        private float lastTime = 0;
        /// <summary>
        /// 减速旋转
        /// </summary>
        private float acceleration;//减速度
        private float startSpeed;
        private int targetIndex = 0;
        private float distanceTime = 0; //下一个子节点的旋转时间

        public Action OnUpdate;
        public Action OnComplete;

        public int CurrentIndex
        {
            get { return currentIndex % 12; }
        }

        public void StartRotate(int startIndex = 0)
        {
            isAverage = true;
            isDeceleration = false;
            currentIndex = startIndex;
            curSpeed = 10f;
            runningTime = 0f;
            lastTime = RealTime.time;
            distanceTime = 0f;
        }

        public void DecelerationRotate(int targetPos)
        {
            if (isDeceleration) return;
            isAverage = false;
            isDeceleration = true;
            startSpeed = curSpeed;
            int align = currentIndex % 12;
            // Rounds up to the next multiple of 12, adds three full turns, then adds the target
            // slot, so the spin ends with CurrentIndex equal to targetPos. Example: currentIndex
            // 17 and targetPos 3 give align 5 and target 17+7+36+3 = 63, and 63 % 12 = 3.
            targetIndex = currentIndex + (12 - align) + 36 + targetPos; //定位到目标图标 再多转3圈
            // Constant deceleration from v² = v0² + 2ad with a final speed of zero over the
            // remaining steps. Example: startSpeed 10 over 46 steps gives -100/92, about -1.09.
            acceleration = -(startSpeed * startSpeed) / (2 * (targetIndex - currentIndex));
            runningTime = 0f;
            distanceTime = 0f;
        }

        private void Update()
        {
            if (isAverage == false && isDeceleration == false) return;
            runningTime += RealTime.time - lastTime;
            if (isAverage && runningTime >= distanceTime)
            {
                distanceTime += (1f / curSpeed);
                currentIndex++;
                if (OnUpdate != null) OnUpdate();
            }

            if (isDeceleration && runningTime >= distanceTime)
            {
                // Speed falls linearly with the slow-down time, which is reset to zero above, so
                // each step period 1/curSpeed grows.
                curSpeed = startSpeed + acceleration * runningTime;
                distanceTime += (1f / curSpeed);
                currentIndex++;
                if (OnUpdate != null) OnUpdate();
                if (currentIndex >= targetIndex)
                {
                    isDeceleration = false;
                    if (OnComplete != null)
                    {
                        OnComplete();
                    }
                }
            }
            lastTime = RealTime.time;
        }

        public void Stop()
        {
            isAverage = false;
            isDeceleration = false;
        }
    }
}
