using System;
using Assets.Scripts.Game.UI;

/// <summary>
/// Server time and date helpers. Times from the server are Unix milliseconds.
/// </summary>
public static class TimeUtils
{
    /// <summary>
    /// Server time minus local time, in milliseconds, from the last SetServerTimeStamp.
    /// </summary>
    private static long serverOffset;

    /// <summary>
    /// Takes the server's current time (Unix ms) so GetServerTimeStampNow follows it.
    /// </summary>
    public static void SetServerTimeStamp(long serverTime)
    {
        serverOffset = serverTime - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// The server's time now (Unix ms): local time corrected by the last server time received.
    /// </summary>
    public static long GetServerTimeStampNow
    {
        get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + serverOffset; }
    }

    /// <summary>
    /// The local date and time of a Unix ms time.
    /// </summary>
    public static DateTime GET_DATETIME(long time)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
    }

    /// <summary>
    /// The date of a Unix ms time as year/month/day, e.g. "2017/03/08".
    /// </summary>
    public static string GET_Y_M_D_NEW(long time)
    {
        return GET_DATETIME(time).ToString("yyyy/MM/dd");
    }

    /// <summary>
    /// True when both times fall on the same calendar day.
    /// </summary>
    public static bool IsSameDay(DateTime a, DateTime b)
    {
        return a.Date == b.Date;
    }

    /// <summary>
    /// True when the Unix ms time falls in the current week (Monday to Sunday) of server time.
    /// </summary>
    public static bool IsThisWeek(long time)
    {
        DateTime now = GET_DATETIME(GetServerTimeStampNow);
        DateTime monday = now.Date.AddDays(-(((int)now.DayOfWeek + 6) % 7));
        DateTime date = GET_DATETIME(time);
        return date >= monday && date < monday.AddDays(7);
    }

    /// <summary>
    /// Whole days from now until endTime (both Unix ms), a part day counting as one; 0 when past.
    /// </summary>
    public static int GetLeftDays(long endTime, long currentTime)
    {
        long left = endTime - currentTime;
        if (left <= 0)
        {
            return 0;
        }
        const long day = 24L * 60 * 60 * 1000;
        return (int)((left + day - 1) / day);
    }

    /// <summary>
    /// The part of the day at server time: 1 day (6:00-16:59), 2 evening (17:00-18:59),
    /// 3 night.
    /// </summary>
    public static int GetCurrentState()
    {
        int hour = GET_DATETIME(GetServerTimeStampNow).Hour;
        if (hour >= 6 && hour < 17)
        {
            return 1;
        }
        if (hour >= 17 && hour < 19)
        {
            return 2;
        }
        return 3;
    }

    /// <summary>
    /// How long ago a message was sent (Unix ms), in the language table's words: just now,
    /// n minutes, n hours or n days ago.
    /// </summary>
    public static string GetSendMsgState(long sendTime)
    {
        long seconds = Math.Max(0L, (GetServerTimeStampNow - sendTime) / 1000);
        if (seconds < 60)
        {
            return Lang.GetValue(MoudleName.common, "timeJustNow");
        }
        if (seconds < 3600)
        {
            return Lang.GetValue(MoudleName.common, "timeMinutesAgo", seconds / 60);
        }
        if (seconds < 86400)
        {
            return Lang.GetValue(MoudleName.common, "timeHoursAgo", seconds / 3600);
        }
        return Lang.GetValue(MoudleName.common, "timeDaysAgo", seconds / 86400);
    }

    /// <summary>
    /// A time span as total hours:minutes:seconds, e.g. 1 day 2 h 3 min 4 s gives "26:03:04".
    /// </summary>
    public static string ConvertTimeSpanToString(TimeSpan span)
    {
        long total = Math.Max(0L, (long)span.TotalSeconds);
        return string.Format("{0:00}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
    }
}
