/*
 * Wraps an existing star-rating group: the constructor scans the direct children of parent,
 * collecting those whose names start with "Star" in hierarchy order plus one "Bg" child, and hides
 * them all. Setting StarCount then shows the first N stars, hides the rest, and shows the
 * background only when N is above zero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    public class StarsItem
    {
        protected readonly List<Transform> stars = new List<Transform>();
        public Transform Parent;
        protected byte starTotal;
        protected Transform bg;

        public StarsItem(Transform parent)
        {
            Parent = parent;
            // Only direct children are visited; if several names start with Bg, the last one wins.
            foreach (Transform trans in parent)
            {
                if (trans.name.StartsWith("Star"))
                {
                    stars.Add(trans);
                    trans.gameObject.SetActive(false);
                }
                if (trans.name.StartsWith("Bg"))
                {
                    bg = trans;
                    if (bg != null)
                    {
                        bg.gameObject.SetActive(false);
                    }
                }
            }
            starTotal = (byte) stars.Count;
        }

        public void SetActive(bool value)
        {
            if (Parent != null)
            {
                Parent.gameObject.SetActive(value);
            }
        }

        public virtual byte StarCount
        {
            set
            {
                // A value above starTotal leaves the stars unchanged, while the background still
                // follows value > 0; with 3 stars, value 2 shows stars 0 and 1 and hides star 2.
                if (value <= starTotal)
                {
                    for (int i = 0; i < starTotal; i++)
                    {
                        Transform star = stars[i];
                        if (star != null)
                        {
                            star.gameObject.SetActive(i < value);
                        }
                    }
                }
                if (bg != null)
                {
                    bg.gameObject.SetActive(value > 0);
                }
            }
        }

        public void Show(bool show)
        {
            Parent.gameObject.SetActive(show);
        }
    }
}
