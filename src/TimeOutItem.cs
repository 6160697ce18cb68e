/*
 * Counts down a TimeSpan on a UILabel once per second. StartTimeOut shows the label, adds a
 * DelegateCoroutine to the label's object on first use, stops any countdown already running there
 * and starts StartMoniter. That coroutine subtracts a second after each one-second wait until
 * under a second remains, then shows zero, hides the label when autoHide is set and raises
 * OnTimeout. Every write to TimeRemain reformats the label in the chosen style.
 */
using System;
using System.Collections;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI;
using UnityEngine;

public class TimeOutItem
{
    public enum TimeStyle
    {
        Normal, //显示所有时分秒数
        Detail, //显示xx天xx小时xx分xx秒
    }

    public System.Action OnTimeout;

    private TimeSpan timeRemain;
    private TimeStyle timeStyle;
    private readonly UILabel timeRemainLbl;

    private readonly TimeSpan oneSecond;
    private readonly bool autoHide;

    public TimeOutItem(UILabel timeLbl, bool autoHide = true)
    {
        timeRemainLbl = timeLbl;
        oneSecond = new TimeSpan(0, 0, 1);
        this.autoHide = autoHide;
    }

    public void SetTimeStyle(TimeStyle style)
    {
        this.timeStyle = style;
    }

    public TimeSpan TimeRemain
    {
        get { return this.timeRemain; }

        set
        {
            timeRemain = value;
            if (this.timeStyle == TimeStyle.Normal)
            {
                timeRemainLbl.text = TimeUtils.ConvertTimeSpanToString(timeRemain);
            }
            else
            {
                // Uses the TimeSpan components, so 90061 seconds reads as 1 day, 1 hour, 1 minute,
                // 1 second, each number followed by its localized unit text.
                string detailTime = string.Concat(
                    timeRemain.Days, Lang.GetValue(MoudleName.common, "textTian"),
                    timeRemain.Hours, Lang.GetValue(MoudleName.common, "textXiaoShi"),
                    timeRemain.Minutes, Lang.GetValue(MoudleName.common, "textFen"),
                    timeRemain.Seconds, Lang.GetValue(MoudleName.common, "textMiao"));
                timeRemainLbl.text = detailTime;
            }
        }
    }

    public void StartTimeOut(TimeSpan initSpan)
    {
        this.TimeRemain = initSpan;
        timeRemainLbl.enabled = true;

        if (!delegateCoroutine)
        {
            delegateCoroutine = timeRemainLbl.gameObject.AddComponent<DelegateCoroutine>();
        }

        // Stops every coroutine on that component, so a restart replaces the previous countdown
        // instead of running two.
        delegateCoroutine.StopAllCoroutines();
        delegateCoroutine.StartCoroutine(StartMoniter());
    }

    private IEnumerator StartMoniter()
    {
        // Starting at 2.5 s gives two ticks, to 1.5 and then 0.5, before the loop ends and the
        // value is set to zero.
        while (TimeRemain.TotalSeconds >= 1)
        {
            yield return new WaitForSeconds(1);
            TimeRemain = TimeRemain.Subtract(oneSecond);
        }

        TimeRemain = new TimeSpan(0, 0, 0);

        if (this.autoHide)
        {
            Hide();
        }

        if (this.OnTimeout != null)
        {
            this.OnTimeout();
        }
    }

    DelegateCoroutine delegateCoroutine = null;

    /// <summary>
    /// Also usable to cancel early: it disables the label and stops the countdown without raising
    /// OnTimeout.
    /// </summary>
    public void Hide()
    {
        if (timeRemainLbl != null)
        {
            timeRemainLbl.enabled = false;
        }

        if (delegateCoroutine != null)
        {
            delegateCoroutine.StopAllCoroutines();
        }
    }
}
