/*
 * Shows the daily reward of the player's month card with the days remaining, and claims it. OnShow
 * fills the labels from PlayerModelLocator.monthCardInfo and the template for its type. The Get
 * button sends CSGetVipReward; when SCGetVipReward is notified, the handler checks whether
 * lastPickTIme falls on the current server day to choose between hiding with a success bubble and
 * showing a failure bubble. Clicking the background block closes the window.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using UnityEngine;
using Assets.Scripts.Game.UI;


public class WindowGetMonthCard : TweenWindow
{
    private UILabel label_GetValue;
    private UILabel label_DayLeft;
    private SimpleButton simpleButton_Get;

    public WindowGetMonthCard()
	{
	}

	protected override void OnInitComponents ()
	{
        base.OnInitComponents();
        label_GetValue = FindChildComponent<UILabel>("Label_GetValue");
        label_DayLeft = FindChildComponent<UILabel>("Label_DayLeft");
        simpleButton_Get = FindChildComponent<SimpleButton>("SimpleButton_Get");

        simpleButton_Get.Label = Lang.GetValue(MoudleName.activity, "btnRecevice");

        AddChildMouseClickEvent("Sprite_BgBlock", OnClose);
        UIView.AddMouseClickEvent(simpleButton_Get.gameObject, OnGet);
	}


	protected override void OnAttachEvent ()
	{
        base.OnAttachEvent();
        NotificationManager.Instance.Subscribe("SCGetVipReward", SCGetVipReward);
	}

	protected override void OnDetachEvent ()
	{
        base.OnDetachEvent();
        NotificationManager.Instance.UnSubscribe("SCGetVipReward", SCGetVipReward);
	}

    void SCGetVipReward(MessageObject eb)
    {
        MMonthCardInfo monthInfo = PlayerModelLocator.Instance.monthCardInfo;
        // With no month card info the notification is ignored and no bubble appears.
        if (monthInfo != null)
        {
            // A pick time on today's server date counts as a claim that went through; e.g. a
            // lastPickTIme still dated yesterday after the reply gives the failure bubble and the
            // window stays open.
            System.DateTime exciteTime = TimeUtils.GET_DATETIME(monthInfo.lastPickTIme);
            System.DateTime nowTime = TimeUtils.GET_DATETIME(TimeUtils.GetServerTimeStampNow);
            bool today = TimeUtils.IsSameDay(exciteTime, nowTime);
            if (today)
            {
                Hide();
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.activity, "taskGetSucc"));
            }
            else
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.activity, "taskGetFail"));
            }
        }
    }

    void OnGet(object sender, System.EventArgs e)
    {
        NetManager.SendMessage(new CSGetVipReward());
    }
	
	void OnClose(object sender, System.EventArgs e)
	{
		Hide();
	}


    protected override void OnShow()
    {
        base.OnShow();
        InitData();
    }



    void InitData()
    {
        MMonthCardInfo monthInfo = PlayerModelLocator.Instance.monthCardInfo;
        // If there is no card info, or no template for its type, the labels keep their previous
        // text.
        if (monthInfo == null)
        {
            return;
        }
        int type = monthInfo.type;
        MonthCardTemplate tmpl = MonthCardManager.singleTon.GetMonthCardTemplateByType(type);
        if (tmpl == null)
        {
            return;
        }

        long endtime = monthInfo.endTime;
        long nowtime = TimeUtils.GetServerTimeStampNow;
        label_GetValue.text = tmpl.energy.ToString();
        // Days left come from GetLeftDays over endTime and the current server timestamp, passed as
        // an argument to the localised format string.
        label_DayLeft.text = Lang.GetValue(MoudleName.activity, "taskVipLeftDay",TimeUtils.GetLeftDays(endtime,nowtime));

    }
}
