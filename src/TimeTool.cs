/*
 * Converts between Unix-style timestamps in whole seconds and DateTime, measured from 1970-01-01
 * in the current local time zone.
 */
using UnityEngine;
using System;

public class TimeTool
{

    public TimeTool()
    {
    }

    public static DateTime TimestampToDateTime(string timeStamp)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		// Appending seven zeros turns seconds into 100 ns ticks, so "60" becomes 600000000 ticks,
		// which is 60 s. long.Parse throws on null or non-numeric input.
		long longTimeStamp = long.Parse(timeStamp+"0000000");
		TimeSpan toNow = new TimeSpan(longTimeStamp);
		return startTime.Add(toNow);
    }

    public static long DateTimeToTimestamp(DateTime time)
    {
        System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // The cast to long drops any fractional second.
        return (long)(time - startTime).TotalSeconds;
    }
}
