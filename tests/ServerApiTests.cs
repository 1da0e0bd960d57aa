/*
 * Checks that ScheduleApiAttribute parses its time strings into StartWhen and Interval and flags
 * an unparsable interval, and that the library's version, set from ForguncyVersion.VersionString,
 * is 2.2.4.0.
 */
using System;
using GrapeCity.Forguncy.ServerApi;
using Xunit;

namespace Tests
{
    public class ServerApiTests
    {
        [Fact]
        public void ScheduleApiAttributeRules()
        {
            var both = new ScheduleApiAttribute("01:30:00", "00:10:00");
            Assert.Equal(new TimeSpan(1, 30, 0), both.StartWhen);
            Assert.Equal(new TimeSpan(0, 10, 0), both.Interval);
            Assert.True(both.IsValid);
            Assert.False(both.StartWheServerStart);

            // Given only an interval, the attribute is expected to run at server start; given a
            // start time as well, it is not.
            Assert.True(new ScheduleApiAttribute("00:10:00").StartWheServerStart);

            var badInterval = new ScheduleApiAttribute("01:30:00", "every ten minutes");
            Assert.False(badInterval.IsValid);
            Assert.Equal(TimeSpan.Zero, badInterval.Interval);
        }

        [Fact]
        public void LibraryAssemblyVersionIsTheForguncyVersion()
        {
            Assert.Equal(new Version(2, 2, 4, 0), typeof(ForguncyApi).Assembly.GetName().Version);
        }
    }
}
