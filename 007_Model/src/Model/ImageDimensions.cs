/*
 * Holds a start and an end DateTime, fixed at construction and exposed read-only; nothing checks
 * their order.
 */
using System;

namespace Timing
{
    internal sealed class TimeRange
    {
        private DateTime startTime;
        private DateTime endTime;

        public TimeRange(DateTime startTime, DateTime endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime;
        }

        public DateTime EndTime => this.endTime;
        public DateTime StartTime => this.startTime;
    }
}
