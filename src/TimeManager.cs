/*
 * Provides a server-aligned clock. UpdateServerTick records a server millisecond tick together
 * with the local tick at that moment, and NowTickInMS adds the local time elapsed since then to
 * the server value. Other members convert ticks to seconds, apply the local UTC offset, and fill
 * Lua tables with date fields.
 */
using UnityEngine;
using System;
using LuaInterface;

public class TimeManager : Singleton<TimeManager> {
    private const int STAMP_START_YEAR = 1970;
    private const int STAMP_START_MONTH = 1;
    private const int STAMP_START_DAY = 1;

    /// <summary>
    /// Until UpdateServerTick runs, both bases equal the creation time, so NowTickInMS follows the
    /// local clock.
    /// </summary>
    protected long serverBaseTime = ParseDateTimeToMSTick(DateTime.Now);
    protected long clientBaseTime = ParseDateTimeToMSTick(DateTime.Now);

    /// <summary>
    /// reference from app start
    /// </summary>
    public float RunDuration { get { return Time.realtimeSinceStartup; } }

    public float FrameStartRunDuration { get { return Time.unscaledTime; } }

    /// <summary>
    /// Milliseconds between a local DateTime and the epoch expressed in local time.
    /// </summary>
    public static long ParseDateTimeToMSTick(DateTime date) {
        return (long)(date - StartTime).TotalMilliseconds;
    }
    private static DateTime StartTime {
        get {
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(STAMP_START_YEAR, STAMP_START_MONTH, STAMP_START_DAY));
        }
    }
    public void UpdateServerTick(long serverTick) {
        serverBaseTime = serverTick;
        clientBaseTime = ParseDateTimeToMSTick(DateTime.Now);
    }

    public long NowTickInMS {
        get {
            long clientNow = ParseDateTimeToMSTick(DateTime.Now);
            // For example, a server base of 1,000,000 with 2,500 ms elapsed locally gives
            // 1,002,500.
            return clientNow - clientBaseTime + serverBaseTime;
        }
    }
    /// <summary>
    /// Truncates to whole seconds; Convert throws OverflowException if the value is negative or
    /// above the uint range.
    /// </summary>
    public uint NowTickInSec { get { return Convert.ToUInt32(NowTickInMS / 1000); } }

    public uint NowTickInSecWithZone {
        get {
            uint nowTickInSec = NowTickInSec;
            int zone = TimeZoneDeltaSec;
            // At UTC+8 this adds 28,800 seconds; a negative offset subtracts.
            return (uint)(nowTickInSec + zone);
        }
    }

    public int TimeZoneDeltaSec {
        get {
            TimeSpan utcOff = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            int totalSec = ((utcOff.Hours * 60 + utcOff.Minutes) * 60 + utcOff.Seconds);
            return totalSec;
        }
    }

    /// <summary>
    /// tick is in seconds here, not milliseconds. t is disposed after filling, so the caller's
    /// handle must not be reused from C#.
    /// </summary>
    public void TransformTickToDate(long tick, LuaTable t) {
        DateTime date = StartTime.AddSeconds(tick);
        t["DayOfMonth"] = date.Day;
        t["DayOfWeek"] = Convert.ToInt32(date.DayOfWeek);
        t["Month"] = date.Month;
        t["Year"] = date.Year;
        t["Hour"] = date.Hour;
        t["Minute"] = date.Minute;
        t["Second"] = date.Second;
        t["Millisecond"] = date.Millisecond;
        t.Dispose();
    }

    /// <summary>
    /// Components of date2 minus date1: 90,061 seconds gives 1 day, 1 hour, 1 minute and 1 second,
    /// and each is negative when tick2 is earlier.
    /// </summary>
    public void TransformTickToDMY(long tick1, long tick2, LuaTable t) {
        DateTime date1 = StartTime.AddSeconds(tick1);
        DateTime date2 = StartTime.AddSeconds(tick2);

        TimeSpan ts = date2 - date1;
        t["Day"] = ts.Days;
        t["Hour"] = ts.Hours;
        t["Minute"] = ts.Minutes;
        t["Second"] = ts.Seconds;
        t.Dispose();
    }
}
