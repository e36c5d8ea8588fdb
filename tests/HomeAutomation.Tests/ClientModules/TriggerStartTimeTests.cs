using System;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
using Xunit;

namespace HomeAutomation.Tests.ClientModules
{
    /// <summary>
    /// The trigger start-time dialog of 065, opened on a trigger as its TriggerViewModel reports it.
    /// </summary>
    public class TriggerStartTimeTests
    {
        [Fact]
        public void FixedTimeTriggerOpensOnItsOwnTimeUnchanged()
        {
            var vm = new TriggerStartTimeSetterViewModel(EphemerisMode.NoEphemeride, new TimeSpan(7, 30, 0), 0, 0, new FixedClock());

            Assert.True(vm.IsFixedTime);
            Assert.Equal(new TimeSpan(7, 30, 0), vm.FixedTime);
            Assert.False(vm.IsChanged);

            var sunset = new TriggerStartTimeSetterViewModel(EphemerisMode.Sunset, new TimeSpan(7, 30, 0), 1, 15, new FixedClock());
            Assert.True(sunset.IsEphemeris);
            Assert.Equal(1, sunset.HoursOffset);
            Assert.Equal(15, sunset.MinutesOffset);
            Assert.False(sunset.IsChanged);
        }

        /// <summary>A clock at a fixed date; the dialog only hands it to its time setter.</summary>
        private sealed class FixedClock : IClockService
        {
            public DateTime CurrentTime { get { return new DateTime(2024, 5, 6, 10, 0, 0); } }
            public string CurrentDateString { get { return null; } }
            public string CurrentDateTimeString { get { return null; } }
            public DateTime SunsetTime { get { return DateTime.MinValue; } }
            public string SunsetTimeString { get { return null; } }
            public DateTime SunriseTime { get { return DateTime.MinValue; } }
            public string SunriseTimeString { get { return null; } }
            public int UtcOffset { get; set; }
            public bool Is24HoursFormat { get; set; }
            public void SetSunsetTime(DateTime newTime) { }
            public void SetSunriseTime(DateTime newTime) { }
            public void InitServerDateTime(DateTime serverTime) { }
            public string GetFormatedDateString(DateTime date, string formatString) { return null; }
            public string GetFormatedHourString(DateTime date) { return null; }
            public string GetFormatedShortTimeString(DateTime date, bool twoLinesFormat = false) { return null; }
            public string GetFormatedLongTimeString(DateTime date) { return null; }
            public string GetFormatedSmartDateAndTime(DateTime date, bool isShortModePrefered = false) { return null; }
            public string GetFormatedSmartDate(DateTime date) { return null; }
        }
    }
}
