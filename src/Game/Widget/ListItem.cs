/*
 * A base list-row view that holds one data object and a selected flag and exposes virtual hooks
 * for subclasses to redraw. Assigning Data calls OnData, and changing IsSelected calls OnState.
 * OnInitComponents adds a widget collider when the row has none, so the row can receive clicks.
 * OnItemClick raises OnClick with the item itself as the argument.
 */
using System;
using Assets.Scripts.Core.World.UI;
using UnityEngine;
using Object = UnityEngine.Object;


namespace Assets.Scripts.Game.Widget
{
    public class ListItem : UIView
    {

        public event Action<object> OnClick;


        private object mData;
        private bool mIsSelected = false;
        public int ItemIndex =0 ;
        private bool isInit = false;

        protected virtual void OnData()
        {
        }
        protected virtual void OnState()
        {
        }

        public virtual int getKey()
        {
            return 0;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            if (gameObject.GetComponent<BoxCollider>() == null)
            {
                NGUITools.AddWidgetCollider(gameObject);
            }
        }




        public object Data
        {
            get
            {
                return mData;
            }
            set
            {
                mData = value;

                OnData();
            }
        }

        public bool IsSelected
        {
            get
            {
                return mIsSelected;
            }
            set
            {
                // The first assignment always runs OnState, even when the value equals the default
                // false. A freshly bound row therefore draws its state once, and later assignments
                // redraw only on a real change.
                if (mIsSelected != value || isInit == false)
                {
                    isInit = true;
                    mIsSelected = value;
                    OnState();
                }
            }
        }

        public GameObject gameObject
        {
            get { return ViewRoot; }
        }


        protected virtual void OnItemClick(object sender, EventArgs e)
        {
            if (OnClick != null)
            {
                // Listeners get the item rather than its Data, so they can read ItemIndex and set
                // IsSelected.
                OnClick(this);
            }
        }

        public override void Clear()
        {
        }
    }
}
