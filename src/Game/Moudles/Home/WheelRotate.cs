/*
 * Spins a wheel object around z in up to three phases: a constant spin, a deceleration onto a
 * target angle, and an optional 36-degree roll back. AverageRotate starts the spin, and
 * DecelerationRotate replaces it with a slowdown computed from the current speed. Update advances
 * whichever phase flag is set by the elapsed RealTime.time and writes currentAngle to the local
 * rotation. Each phase resets runningTime, which RunTime exposes. eventCallBack fires once during
 * deceleration when the speed falls to eventSpeed, and the deceleration callback either ends the
 * sequence or starts the roll back.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    class WheelRotate : MonoBehaviour
    {
        #region 转动阶段状态

        /// <summary>
        /// 匀速转动
        /// </summary>
        private bool isAverage = false;
        /// <summary>
        /// 减速转动
        /// </summary>
        private bool isDeceleration = false;
        /// <summary>
        /// 回退摆正
        /// </summary>
        private bool isRoll = false;

        #endregion

        /// <summary>
        /// 当前转速
        /// </summary>
        private float curSpeed = 0;
        /// <summary>
        /// 开始转动角度
        /// </summary>
        private float startAngles = 0;
        /// <summary>
        /// 累加角度
        /// </summary>
        private float addAngles = 0;
        /// <summary>
        /// 当前角度
        /// </summary>
        private float currentAngle = 0;
        /// <summary>
        /// 运行时间
        /// </summary>
        private float runningTime = 0;
        /// <summary>
        /// 上一帧时间
        /// </summary>
        private float lastTime = 0;
        /// <summary>
        /// 加速度
        /// </summary>
        private float acceleration = 0;
        /// <summary>
        /// 减速转动的初始速度
        /// </summary>
        private float startSpeed = 0;
        /// <summary>
        /// 减速转动目标位置
        /// </summary>
        private float targetAngles = 0;
        /// <summary>
        /// 时间
        /// </summary>
        private float time = 0;
        /// <summary>
        /// 减速后的回调方法
        /// </summary>
        private Action DecelerationCallback;
        /// <summary>
        /// 回退转动方法
        /// </summary>
        private Action RollCallback;

        /// <summary>
        /// 事件奖励执行转速
        /// </summary>
        public float eventSpeed = 0;
        /// <summary>
        /// 事件奖励执行回调
        /// </summary>
        public Action eventCallBack;

        /// <summary>
        /// 匀速转动
        /// </summary>
        public void AverageRotate()
        {
            isAverage = true;
            isDeceleration = false;
            isRoll = false;

            startAngles = this.transform.eulerAngles.z;
            targetAngles = 0;

            // Integer arithmetic gives -900 degrees per second, so the angle falls from its start
            // value.
            curSpeed = -360 * 5 / 2;
            runningTime = 0;
            lastTime = RealTime.time;
        }

        /// <summary>
        /// 减速转动
        /// </summary>
        /// <param name="targetPos">目标转角</param>
        public void DecelerationRotate(float targetPos, Action callback = null, bool needRoll = false)
        {
            // A second call while the wheel is already slowing down is ignored.
            if (isDeceleration) { return; }

            isAverage = false;
            isDeceleration = true;
            isRoll = false;

            startSpeed = curSpeed;
            startAngles = currentAngle;
            // startAngles minus startAngles % 360 is a multiple of 360, and the wheel then turns
            // one more turn, five further turns and targetPos, so it stops at -targetPos modulo
            // 360. For example, with a start of -1000 the remainder is -280 and the target is
            // -1000 - 80 - 1800 - targetPos = -2880 - targetPos.
            targetAngles = startAngles - (360 + startAngles % 360) - 360 * 5 - targetPos;

            if (needRoll)
            {
                // With a roll back the wheel overshoots by 36 degrees, which RollBackRotate later
                // turns back.
                targetAngles -= 36;
            }

            // Follows from v² = v0² + 2aΔ with a final speed of 0. For example, v0 -900 from -1000
            // to -2880 gives Δ -1880 and a = -810000 / -3760 ≈ 215.4, so time = 900 / 215.4 ≈ 4.18
            // s.
            acceleration = -(startSpeed * startSpeed) / (2 * (targetAngles - startAngles));
            runningTime = 0;

            time = -startSpeed / acceleration;
            DecelerationCallback = () =>
            {
                if (needRoll)
                {
                    RollBackRotate(callback);
                    return;
                }

                if (callback != null)
                {
                    callback();
                }
            };
        }

        /// <summary>
        /// 回退转动
        /// </summary>
        private void RollBackRotate(Action callback = null)
        {
            isAverage = false;
            isDeceleration = false;
            isRoll = true;

            // Starts from the transform's own euler z and turns +36 degrees at 24 degrees per
            // second, which takes 1.5 s.
            startAngles = this.transform.eulerAngles.z;
            targetAngles = startAngles + 36;
            RollCallback = callback;

            curSpeed = 24;
            runningTime = 0;

            time = (targetAngles - startAngles) / curSpeed;
        }

        private void Update()
        {
            if ((!isAverage) && (!isDeceleration) && (!isRoll)) { return; }

            // Adds the RealTime.time elapsed since the last active frame; lastTime is stamped at
            // the end of each such frame, and AverageRotate sets it when the spin starts.
            runningTime += RealTime.time - lastTime;

            // 匀速运动
            if (isAverage)
            {
                currentAngle = startAngles + curSpeed * runningTime;
            }

            // 减速运动
            if (isDeceleration)
            {
                curSpeed = startSpeed + acceleration * runningTime;
                var spaceX = 0.5f * acceleration * runningTime * runningTime + startSpeed * runningTime;
                currentAngle = startAngles + spaceX;

                // 运动完毕
                if (runningTime >= time)
                {
                    currentAngle = targetAngles;
                    isDeceleration = false;

                    if (DecelerationCallback != null)
                    {
                        DecelerationCallback();
                    }
                }

                // 事件奖励执行
                if (eventCallBack != null && Math.Abs(curSpeed) <= Math.Abs(eventSpeed))
                {
                    eventCallBack();
                    eventCallBack = null;
                    eventSpeed = 0;
                }
            }

            // 回退运动
            if (isRoll)
            {
                currentAngle = startAngles + curSpeed * runningTime;

                // 回退运动完毕
                if (runningTime >= time)
                {
                    currentAngle = targetAngles;
                    isRoll = false;

                    if (RollCallback != null)
                    {
                        RollCallback();
                    }
                }
            }

            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, currentAngle));

            lastTime = RealTime.time;
        }

        public float RunTime
        {
            get
            {
                return runningTime;
            }
        }

        /// <summary>
        /// 停止(玩家中途跳过时需直接停止转动动画)
        /// </summary>
        public void Stop()
        {
            // Halts the spin and the slowdown where they are; the deceleration callback is then
            // never called, and a roll back already under way keeps running.
            isAverage = false;
            isDeceleration = false;
        }
    }
}
