using System;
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
            var vm = new TriggerStartTimeSetterViewModel(EphemerisMode.NoEphemeride, new TimeSpan(7, 30, 0), 0, 0, new TestClock(new DateTime(2024, 5, 6, 10, 0, 0)));

            Assert.True(vm.IsFixedTime);
            Assert.Equal(new TimeSpan(7, 30, 0), vm.FixedTime);
            Assert.False(vm.IsChanged);

            var sunset = new TriggerStartTimeSetterViewModel(EphemerisMode.Sunset, new TimeSpan(7, 30, 0), 1, 15, new TestClock(new DateTime(2024, 5, 6, 10, 0, 0)));
            Assert.True(sunset.IsEphemeris);
            Assert.Equal(1, sunset.HoursOffset);
            Assert.Equal(15, sunset.MinutesOffset);
            Assert.False(sunset.IsChanged);
        }

    }
}
