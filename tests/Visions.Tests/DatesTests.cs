using System;
using Dranefen.General;
using Xunit;

namespace Visions.Tests
{
    public class DatesTests
    {
        static readonly DateTime Sample = new DateTime(2009, 2, 13, 23, 31, 30, DateTimeKind.Utc);

        [Fact]
        public void UnixTimestampsConvertBothWays()
        {
            Assert.Equal("1234567890", Dates.DateToUnixTimestamp(Sample));
            Assert.Equal("1234567890", Dates.DateToUnixTimestamp(Sample.ToLocalTime()));
            Assert.Equal(Sample, Dates.UnixTimestampToDate("1234567890").ToUniversalTime());
        }

        [Fact]
        public void UnreadableTimestampGivesTheEpoch()
        {
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), Dates.UnixTimestampToDate("not a number").ToUniversalTime());
        }
    }
}
