/*
 * Plays the opening animation as a run of pages, one per OpenAnimTemplate taken from GuideManager.
 * Each page loads a prefab named after the template id, plays its clip under this window, and
 * attaches pooled UITalkItem bubbles whose text, position and delay come from the template's task
 * entries. The next button, or a timer when isAudo is set, advances showIndex and calls ShowPage
 * again. After the last page, the window hides and runs the Action passed as its data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using UnityEngine;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;

namespace Assets.Scripts.Game.Moudles.Login
{
    class WindowOpenAnim : UIWindow
    {
        /// <summary>
        /// Bubble pool reused across pages; it only grows, up to the largest number of tipped tasks
        /// on any page shown so far.
        /// </summary>
        List<UITalkItem> items;

        List<OpenAnimTemplate> openAnimTemplates;

        /// <summary>
        /// Index into openAnimTemplates of the page on screen; reaching the template count ends the
        /// sequence.
        /// </summary>
        int showIndex;

        Action callBack;

        /// <summary>
        /// Auto-advance timer, created only when isAudo is set and given the clip length through
        /// Start once the animation loads.
        /// </summary>
        Timer nexTimer;

        /// <summary>
        /// When true, pages advance on a timer as well as by the next button.
        /// </summary>
        bool isAudo;

        GameObject animRoot;

        /// <summary>
        /// Tween on the next button, replayed from its start on each page.
        /// </summary>
        TweenPosition nextPosition;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            IconButton nextIconButton = FindChildComponent<IconButton>("IconButton_Next");
            nextPosition = nextIconButton.GetComponent<TweenPosition>();
            UIView.AddMouseClickEvent(nextIconButton.gameObject, new EventHandler<EventArgs>(this.OnNext));

            openAnimTemplates = GuideManager.Singleton.OpenAnimTemplates;
            items = new List<UITalkItem>();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The data is the completion callback; any other value leaves it null, and the
            // sequence then just hides at the end.
            callBack = Data as Action;
            showIndex = 0;
            ShowPage();

        }

        private void ShowPage()
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].IsActive = false;
                items[i].ClearTimer();
                // Bubbles are moved back under the window before animRoot is destroyed; otherwise
                // DestroyImmediate would take them with it and the pool would hold destroyed
                // objects.
                items[i].ViewRoot.transform.parent = ViewRoot.transform;
                items[i].ViewRoot.transform.localScale = Vector3.one;
                items[i].ViewRoot.transform.localPosition = Vector3.zero;
            }
            if (animRoot != null)
            {
                GameObject.DestroyImmediate(animRoot);
            }
            
            // With no templates at all, the first call hides at once and fires the callback.
            if (showIndex >= openAnimTemplates.Count)
            {
                Hide();
                if (callBack != null)
                {
                    callBack.Invoke();
                }
            }
            else
            {
                if (isAudo)
                {
                    nexTimer = GameUtils.DelayExcute(5f, delegate
                    {
                        showIndex++;
                        ShowPage();
                    });
                }
                // Resetting the position and factor makes the button tween start over from its
                // from value instead of resuming.
                nextPosition.transform.localPosition = nextPosition.from;
                nextPosition.tweenFactor = 0;
                nextPosition.PlayForward();
                OpenAnimTemplate openAnimTemplate = openAnimTemplates[showIndex];
                // For template id 3, the prefab path is openAnim/cartoon03 and the clip name is
                // cartoon03; id 12 gives cartoon012.
                string animName = "cartoon0" + openAnimTemplate.id;
                AssetsManager.Instance.LoadAnimationPrefab("openAnim/" + animName, delegate(GameObject obj)
                {
                    if (obj != null)
                    {
                        animRoot = GameObject.Instantiate(obj) as GameObject;
                        animRoot.transform.parent = ViewRoot.transform;
                        animRoot.transform.localScale = Vector3.one;
                        animRoot.transform.localPosition = Vector3.zero;
                        MoveManager.Singleton.PlayAnimation(animRoot, animName, false, null, WrapMode.Once, true);
                        Animation anim = animRoot.GetComponent<Animation>();
                        if (anim != null)
                        {
                            // The clip is looked up by the prefab's name, so each prefab's
                            // Animation needs a clip with that exact name.
                            AnimationState animState = anim[animName];
                            float length = animState.clip.length;
                            if (nexTimer != null)
                            {
                                nexTimer.Start(length);
                            }
                        }

                        int showNum = 0;
                        int itemCount = items.Count;
                        foreach (OpenAnimTaskTemplate taskTemplate in openAnimTemplate.taskTempls)
                        {
                            // Tasks without tip text get no bubble and do not use up a pool slot.
                            if (string.IsNullOrEmpty(taskTemplate.tip))
                                continue;
                            UITalkItem talkItem;
                            // Pooled bubbles are reused in order; a new one is created only when
                            // the page needs more bubbles than the pool holds.
                            if (showNum < itemCount)
                            {
                                talkItem = items[showNum];
                                talkItem.IsActive = true;
                            }
                            else
                            {
                                talkItem = new UITalkItem();
                                items.Add(talkItem);
                            }
                            // Bubbles are parented to the animation root, so their positions are
                            // relative to it.
                            items[showNum].ViewRoot.transform.parent = animRoot.transform;
                            items[showNum].ViewRoot.transform.localScale = Vector3.one;
                            items[showNum].ViewRoot.transform.localPosition = Vector3.zero;
                            // pos is "x|y": "120|-40" gives (120, -40, 0), and a value without a
                            // second part gives the origin. Invariant parsing keeps the dot as the
                            // decimal separator whatever the device locale.
                            string[] posArry = taskTemplate.pos.Split('|');
                            Vector3 pos = (posArry != null && posArry.Length >= 2) ? new Vector3(float.Parse(posArry[0], CultureInfo.InvariantCulture), float.Parse(posArry[1], CultureInfo.InvariantCulture)) : Vector3.zero;
                            // delay must be a whole number of seconds written as digits, since
                            // int.Parse rejects anything else.
                            int delay = int.Parse(taskTemplate.delay);
                            // Bubbles on the first page use the notice label; later pages use the
                            // content label with a background.
                            talkItem.SetData(taskTemplate.tip, pos, delay, showIndex == 0);
                            showNum++;
                        }
                        // Pool slots past this page's bubbles are hidden, and any pending reveal
                        // on them is stopped.
                        for (; showNum < itemCount; showNum++)
                        {
                            items[showNum].IsActive = false;
                            items[showNum].ClearTimer();
                        }
                    }
                }, 1);
            }
        }

        private void OnNext(object sender =null, EventArgs e= null)
        {
            if (nexTimer != null)
            {
                // Cancels the pending auto-advance so it cannot skip a further page after this
                // manual step.
                DelayManager.Instance.Destroy(nexTimer);
            }
            showIndex++;
            ShowPage();
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Stops pending bubble reveals so none appears after the window is hidden.
            foreach (var item in items)
            {
                item.ClearTimer();
            }
        }

        
    }


    /// <summary>
    /// One talk bubble: SetData hides all its parts, waits the delay, then reveals either the
    /// notice label or the content label with a background sized to it, and plays the scale-in
    /// tween.
    /// </summary>
    class UITalkItem : UIView
    {
        UISprite bgSprite;

        UILabel contentLabel;

        TweenScale tweenScale;

        UILabel noticeLabel;

        public UITalkItem()
        {
            Load("Login/UITalkItem", null);
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            bgSprite = FindChildComponent<UISprite>("Sprite_Bg");
            contentLabel = FindChildComponent<UILabel>("Label_Content");
            noticeLabel = FindChildComponent<UILabel>("Label_Notice");
            tweenScale = ViewRoot.GetComponent<TweenScale>();
        }

        public void SetData(string text, Vector3 pos, int delay, bool isNotice)
        {
            // The position is set first, so the bubble is already in place while its parts are
            // hidden.
            LocalPostion = pos;
            if (isNotice)
            {
                noticeLabel.text = text;
            }
            else
            {
                contentLabel.text = text;
            }
            // Stopping any earlier reveal keeps two Delay coroutines from acting on the same
            // bubble.
            ClearTimer();
            StartCoroutine(Delay(delay, isNotice));
        }

        private IEnumerator Delay(float time, bool isNotice)
        {
            bgSprite.gameObject.SetActive(false);
            contentLabel.gameObject.SetActive(false);
            noticeLabel.gameObject.SetActive(false);
            yield return new WaitForSeconds(time);
            if (isNotice)
            {
                noticeLabel.gameObject.SetActive(true);
            }
            else
            {
                contentLabel.gameObject.SetActive(true);
                // The label first grows to its natural width; text wider than 250 is then held at
                // 250 and grows in height instead.
                contentLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
                if (contentLabel.width > 250)
                {
                    contentLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                    contentLabel.width = 250;
                }
                // Waiting until the end of the frame lets the label's size settle before the
                // background copies it.
                yield return new WaitForEndOfFrame();
                bgSprite.gameObject.SetActive(true);
                // The background is 50 larger than the text in each direction; a 250 by 80 label
                // gets a 300 by 130 background.
                bgSprite.width = contentLabel.width + 50;
                bgSprite.height = contentLabel.height + 50;
            }
            // Notice bubbles scale in without any background.
            tweenScale.tweenFactor = 0;
            tweenScale.PlayForward();
        }

        public void ClearTimer()
        {
            this.StopAllCoroutines();
        }
    }
}
