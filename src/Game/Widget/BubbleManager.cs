using System.Collections.Generic;
using Assets.Scripts.Core.World;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// Short messages that float up over everything on the tip layer and fade away. A new
    /// bubble appears at the bottom and pushes the earlier ones up; at most MaxBubbles stay.
    /// </summary>
    public class BubbleManager
    {
        private const int MaxBubbles = 3;
        private const float Spacing = 60f;
        private const float RiseDistance = 80f;
        private const float RiseDuration = 2f;
        private const float FadeDelay = 1.5f;
        private const float FadeDuration = 0.5f;
        private const int BubbleDepth = 100;

        private static BubbleManager sInstance;

        private readonly List<GameObject> mBubbles = new List<GameObject>();

        public static BubbleManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new BubbleManager();
                }
                return sInstance;
            }
        }

        /// <summary>Shows text as a bubble (and writes it to the log).</summary>
        public void ShowBubble(string text)
        {
            Debug.Log("Bubble: " + text);
            Transform parent = LayerManager.Instance.GetLayerContainer(GameLayerType.TipLayer);
            if (parent == null)
            {
                return;
            }
            mBubbles.RemoveAll(b => b == null);
            while (mBubbles.Count >= MaxBubbles)
            {
                Object.Destroy(mBubbles[0]);
                mBubbles.RemoveAt(0);
            }
            // The earlier bubbles move up one row, rising on from there.
            for (int i = 0; i < mBubbles.Count; i++)
            {
                Vector3 up = new Vector3(0f, Spacing, 0f);
                mBubbles[i].transform.localPosition += up;
                TweenPosition rising = mBubbles[i].GetComponent<TweenPosition>();
                if (rising != null)
                {
                    rising.from += up;
                    rising.to += up;
                }
            }

            GameObject bubble = new GameObject("Bubble");
            bubble.transform.SetParent(parent, false);
            bubble.layer = parent.gameObject.layer;
            UILabel label = bubble.AddComponent<UILabel>();
            label.depth = BubbleDepth;
            label.text = text;
            mBubbles.Add(bubble);

            TweenPosition rise = TweenPosition.Begin(bubble, RiseDuration, new Vector3(0f, RiseDistance, 0f));
            rise.from = Vector3.zero;
            TweenAlpha fade = TweenAlpha.Begin(bubble, FadeDuration, 0f);
            fade.from = 1f;
            fade.delay = FadeDelay;
            EventDelegate.Set(fade.onFinished, () =>
            {
                mBubbles.Remove(bubble);
                Object.Destroy(bubble);
            });
        }
    }
}
