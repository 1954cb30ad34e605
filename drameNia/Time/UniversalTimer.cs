using System;

namespace drameNia.Time
{
    /// <summary>
    /// Measures time since construction or the last ResetTime using the wall clock, so system clock
    /// changes shift the result and can make it negative.
    /// </summary>
    public class UniversalTimer
    {
        /// <summary>
        /// Reset start time to now.
        /// </summary>
        public void ResetTime()
        {
            startTime = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Return elapsed time as TimeSpan object.
        /// </summary>
        public TimeSpan TimeSpan
        {
            get { return GetTimeSpan(); }
        }
        /// <summary>
        /// Return elapsed time in ticks.
        /// </summary>
        public long Ticks
        {
            get { return GetTicks(); }
        }
        /// <summary>
        /// Return elapsed time in milliseconds.
        /// </summary>
        public int Milliseconds
        {
            get { return GetMilliseconds(); }
        }

        private long startTime = DateTime.Now.Ticks;

        private TimeSpan GetTimeSpan()
        {
            return new TimeSpan(DateTime.Now.Ticks - startTime);
        }

        private long GetTicks()
        {
            return new TimeSpan(DateTime.Now.Ticks - startTime).Ticks;
        }

        private int GetMilliseconds()
        {
            // Truncated to whole milliseconds. Beyond about 24.8 days, the value no longer fits in
            // int.
            return (int)new TimeSpan(DateTime.Now.Ticks - startTime).TotalMilliseconds;
        }
        
    }
}
