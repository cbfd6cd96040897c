using System;

namespace Timing
{
    internal sealed class TimeRange
    {
        private DateTime startTime;
        private DateTime endTime;

        public DateTime EndTime => this.endTime;
        public DateTime StartTime => this.startTime;
    }
}
