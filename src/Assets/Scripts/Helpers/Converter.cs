/*
 * Formats durations given in seconds as text for display.
 */
using UnityEngine;

namespace Assets.Scripts.Helpers
{
    public class Converter
    {
        public static string TimeToString(float time)
        {
            var timeSpan = System.TimeSpan.FromSeconds(time);
            return TimeToString(timeSpan);
        }

        public static string TimeToString(System.TimeSpan timeSpan)
        {
            // Example: 75.5 seconds gives "1:15:50", where the last field is hundredths of a
            // second.
            return timeSpan.Minutes + ":" + timeSpan.Seconds.ToString("00") + ":" + (timeSpan.Milliseconds / 10).ToString("00");
        }

        public static string TimeToUIString(float seconds)
        {
            var t = System.TimeSpan.FromSeconds(seconds);
            // Hours are dropped: 3700 seconds gives "1:40".
            return t.Minutes + ":" + t.Seconds.ToString("00");
        }
    }
}
