/*
 * Fills one row of an enemy list from an MEnemyInfo held in Data. OnInitComponents finds the child
 * widgets, places a 90-pixel player portrait and sends clicks on the random, attack and wanted
 * buttons to the inherited OnItemClick. OnData hides every button and marker, then turns on one
 * set of them: by FaceAttack.selectIndex, by the row's ItemIndex and by the enemy's wanted, attack
 * and steal fields. When FaceAttack.needPlayItemAnim is set, rows slide in from the right one
 * after another. Buttons are disabled for the enemy whose id matches the wheel model's
 * attackEventCharInfo.
 */
using System;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Core.World.UI;
using UnityEngine;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.Manager;
using UIWindow = Assets.Scripts.Core.World.UI.UIWindow;



namespace Assets.Scripts.Game.Moudles.Home
{
    class AttackRevengeItem : ListItem
    {
        SimpleButton attackBtn;
        SimpleButton randomBtn;
        SimpleButton wantedBtn;
        UIPlayerImageItem charImageItem;
        Image flagImage;
        UILabel starLabel;
        UILabel nameLabel;
        UILabel descLabel;
        UISprite vipSprite;
        UISprite fireSprite;
        UILabel attackTimesLabel;
        UISprite emptySprite;
        UISprite wantedSprite;
        TweenPosition tweenPosition;

        public AttackRevengeItem()
        {
            Load("Home/AttackRevengeItem");
        }
        
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            // The portrait is built in code rather than found in the prefab, so it is parented to
            // ViewRoot and positioned by hand.
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            charImageItem.LocalPostion = new Vector3(-220, 16);
            charImageItem.Size = 90;
            randomBtn = FindChildComponent<SimpleButton>("SimpleButton_Random");
            attackBtn = FindChildComponent<SimpleButton>("SimpleButton_Attack");
            wantedBtn = FindChildComponent<SimpleButton>("SimpleButton_Wanted");
            wantedBtn.Label = string.Empty;
            flagImage = FindChildComponent<Image>("Image_Flag");
            starLabel = FindChildComponent<UILabel>("Label_PlayerStar");
            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");
            descLabel = FindChildComponent<UILabel>("Label_Desc");
            fireSprite = FindChildComponent<UISprite>("Sprite_Fire");
            attackTimesLabel = FindChildComponent<UILabel>("Label_AttackTimes");
            emptySprite = FindChildComponent<UISprite>("Sprite_Empty");
            wantedSprite = FindChildComponent<UISprite>("Sprite_Wanted");
            tweenPosition = ViewRoot.GetComponent<TweenPosition>();
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
            // All three buttons share one handler, and OnData shows at most one of them at a time.
            UIWindow.AddMouseClickEvent(randomBtn.gameObject, OnItemClick);
            UIWindow.AddMouseClickEvent(attackBtn.gameObject, OnItemClick);
            UIWindow.AddMouseClickEvent(wantedBtn.gameObject, OnItemClick);
        }

        protected override void OnData()
        {
            base.OnData();
            // Staggered entry: the row stays hidden until its delay of 0.1 s × ItemIndex runs out.
            // Row 3, for example, appears after 0.3 s and slides from x = 600 to x = 0 at its own
            // y.
            if (FaceAttack.needPlayItemAnim)
            {
                this.IsActive = false;
                GameUtils.DelayExcute(0.1f * ItemIndex, delegate
                {
                    this.IsActive = true;
                    // The tween is looked up again and added if it is missing, so the animation
                    // also works on a ViewRoot that had no TweenPosition at init.
                    TweenPosition tp = ViewRoot.GetComponent<TweenPosition>();
                    if (tp == null)
                    {
                        tp = ViewRoot.AddComponent<TweenPosition>();
                    }

                    // Resetting tweenFactor to 0 restarts the slide from the start when a reused
                    // row is given new data.
                    tp.tweenFactor = 0;
                    tp.from = new Vector3(600, this.LocalPostion.y);
                    tp.to = new Vector3(0, this.LocalPostion.y);
                    tp.enabled = true;
                    tp.PlayForward();
                });
            }
            // Data must be an MEnemyInfo. With any other type the cast gives null and the field
            // reads below fail.
            MEnemyInfo mEnemy = Data as MEnemyInfo;
            // Reset everything first, because rows are refilled with new data and would otherwise
            // keep markers from their previous enemy.
            randomBtn.IsActive = false;
            attackBtn.IsActive = false;
            wantedBtn.IsActive = false;
            fireSprite.gameObject.SetActive(false);
            emptySprite.gameObject.SetActive(false);
            wantedSprite.gameObject.SetActive(false);
            bool b = mEnemy.enemyId == Message.ModelLocator.WheelModelLocator.Instance.attackEventCharInfo.id;
          

            // The int overload of Random.Range excludes the upper bound, so m is 1 to 9 and picks
            // one of the keys revengeTip1 to revengeTip9.
            int m = UnityEngine.Random.Range(1, 10);
            // With selectIndex 1, every row shows the attack button with its attack count and
            // empty marker, whatever its wanted or steal state.
            if (FaceAttack.selectIndex == 1)
            {
                descLabel.text = Lang.GetValue(MoudleName.wheel, "revengeTip" + m);
                attackBtn.IsActive = true;
                attackBtn.isEnabled = b == false;
                fireSprite.gameObject.SetActive(true);
                attackTimesLabel.text = mEnemy.attackTimes.ToString();
                emptySprite.gameObject.SetActive(mEnemy.isEmpty);
            }
            else
            {
                // In the other list, the first row gets the random button instead of an
                // enemy-specific action.
                if (ItemIndex == 0)
                {
                    randomBtn.IsActive = true;
                    randomBtn.isEnabled = b == false;
                    descLabel.text = Lang.GetValue(MoudleName.wheel, "revengeTip" + m);
                }
                else
                {
                    // Priority order is wanted, then attacked, then stolen from. If none applies,
                    // the row shows no action button.
                    if (mEnemy.isWanted)
                    {
                        descLabel.text = Lang.GetValue(MoudleName.wheel, "beWanted", mEnemy.wantedBy);
                        wantedBtn.IsActive = true;
                        wantedBtn.isEnabled = b == false;
                        wantedSprite.gameObject.SetActive(true);
                    }
                    else if (mEnemy.attackTimes > 0)
                    {
                        descLabel.text = Lang.GetValue(MoudleName.wheel, "attackYou");
                        attackBtn.IsActive = true;
                        attackBtn.isEnabled = b == false;
                        fireSprite.gameObject.SetActive(true);
                        attackTimesLabel.text = mEnemy.attackTimes.ToString();
                        emptySprite.gameObject.SetActive(mEnemy.isEmpty);
                    }
                    else if (mEnemy.stealMoney > 0)
                    {
                        descLabel.text = Lang.GetValue(MoudleName.wheel, "stealYou", DataUtils.SplitNum(mEnemy.stealMoney));
                        attackBtn.IsActive = true;
                        attackBtn.isEnabled = b == false;
                        fireSprite.gameObject.SetActive(true);
                        attackTimesLabel.text = mEnemy.attackTimes.ToString();
                        emptySprite.gameObject.SetActive(mEnemy.isEmpty);
                    }
                }
            }

            starLabel.text = mEnemy.star.ToString();
            bool isVip = mEnemy.isVip;
            charImageItem.SetData(mEnemy.icon, mEnemy.channelUserId, isVip, false);
            vipSprite.gameObject.SetActive(isVip);
            nameLabel.color = Color.white;
            nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, mEnemy.name);
            // A flag below 1 is written back to the data as 1 before the flag image path is built,
            // so the shared MEnemyInfo is changed too.
            if (mEnemy.flag < 1)
            {
                mEnemy.flag = 1;
            }
            flagImage.Source = ResourcePath.GetFlagImage(mEnemy.flag.ToString());
            // The attack button is registered under a key that ends in the row index, so every row
            // needs its own entry.
            UIMenuManager.Singleton.AddUI("btn_attack_revenge_item" + this.ItemIndex, new UIPointData(attackBtn.gameObject, OnItemClick));
        }
    }
}
