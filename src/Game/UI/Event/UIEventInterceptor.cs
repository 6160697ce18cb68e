/*
 * Keeps a static registry of keyed click callbacks, plus one hide hook and one show hook for
 * windows, shared by all callers. UIMouseClick, UIMouseDrag and UIMousePress call RunMouseClick
 * with their GameObject just before invoking their own handler, so every registered callback sees
 * the interaction first. Keys are unique: adding a key that already exists replaces the old entry,
 * and Reset empties everything.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Assets.Scripts.Game.UI.Event
{
    /// <summary>
    /// UI事件拦截器
    /// </summary>
    public class UIEventInterceptor
    {
        public const string guidePointClickKey = "top_guide_point_click"; //引导点击
        public const string guideWheelPlayClickKey = "guide_wheel_play_click"; //转盘玩法引导点击

        /// <summary>
        /// List order is call order in RunMouseClick. The list is created here and only cleared,
        /// never replaced, in this class, so the null checks below always pass.
        /// </summary>
        static private List<KeyValuePair<string, Action<GameObject>>> ClickInterceptors = new List<KeyValuePair<string, Action<GameObject>>>();
        static public Action windowHideInterceptor = null;
        static public Action windowShowInterceptor = null;

        /// <summary>
        /// 添加鼠标按下事件
        /// </summary>
        /// <param name="key">事件唯一标识,如果里边有,重新加次</param>
        /// <param name="onClickEvent"></param>
        /// <param name="isInsertStart">是否插入到最前面</param>
        static public void AddMouseClick(string key, Action<GameObject> onClickEvent, bool isInsertStart = false)
        {
            if (null != ClickInterceptors)
            {
                // AddMouseClick keeps keys unique, so at most one entry can match. Breaking right
                // after RemoveAt also stops the loop, whose count is cached, from reading past the
                // shortened list.
                for (int svrIndex = 0, svrCount = ClickInterceptors.Count; svrIndex < svrCount; ++svrIndex)
                {
                    //有就先干掉
                    if (ClickInterceptors[svrIndex].Key == key)
                    {
                        ClickInterceptors.RemoveAt(svrIndex);
                        break;
                    }
                }

                // Re-adding an existing key therefore moves it: to the front when isInsertStart is
                // true, otherwise to the end.
                if (isInsertStart)
                {
                    ClickInterceptors.Insert(0, new KeyValuePair<string, Action<GameObject>>(key, onClickEvent));
                }
                else
                {
                    ClickInterceptors.Add(new KeyValuePair<string, Action<GameObject>>(key, onClickEvent));
                }
            }
        }

        /// <summary>
        /// 移除鼠标按下事件
        /// </summary>
        /// <param name="key"></param>
        static public void RemoveMouseClick(string key)
        {
            if (null != ClickInterceptors)
            {
                // An unknown key leaves the list unchanged.
                for (int svrIndex = 0, svrCount = ClickInterceptors.Count; svrIndex < svrCount; ++svrIndex)
                {
                    if (ClickInterceptors[svrIndex].Key == key)
                    {
                        ClickInterceptors.RemoveAt(svrIndex);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 遍历添加事件
        /// </summary>
        static public bool RunMouseClick(GameObject Target)
        {
            if (null != ClickInterceptors && ClickInterceptors.Count > 0)
            {
                // The loop runs over a copy, so a callback that adds or removes interceptors,
                // itself included, does not change the loop in progress. Such changes take effect
                // on the next call.
                List<KeyValuePair<string, Action<GameObject>>> interActionList = new List<KeyValuePair<string, Action<GameObject>>>(ClickInterceptors);
                for (int index = 0, cnt = interActionList.Count; index < cnt; ++index)
                {
                    //先触发
                    interActionList[index].Value.Invoke(Target);
                }
                // True only means at least one interceptor was registered; the callers in these
                // files ignore it.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 关闭窗口拦截
        /// </summary>
        static public void RunWindowHide()
        {
            if (null != windowHideInterceptor)
            {
                windowHideInterceptor();
            }
        }

        /// <summary>
        /// 打开窗口拦截
        /// </summary>
        static public void RunWindowShow()
        {
            if (null != windowShowInterceptor)
            {
                windowShowInterceptor();
            }
        }

        /// <summary>
        /// 事件拦截器销毁
        /// </summary>
        static public void Reset()
        {
            windowHideInterceptor = null;
            windowShowInterceptor = null;
            ClickInterceptors.Clear();
        }
    }
}
