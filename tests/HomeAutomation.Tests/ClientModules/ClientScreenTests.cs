/*
 * Drives client view models against the in-process server. The derogation test stores a time
 * program with one 07:15 step directly through the engine. It then toggles derogation for tomorrow
 * on the timeline step view model, checks the engine's exceptions for that day, and toggles back.
 * A second test plants device groups into the device wrapper by reflection and reads them back
 * from an action view model, and a third checks the scene period filter's radio-group behaviour.
 * The constructor takes the collection's ServerFixture, so xUnit has the shared server fixture
 * created before any test here runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Communication.TimeProgrammation;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
using Braroren.Domovea.Modules.Programs.ViewModels.Timeline;
using Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.TimeProgramEngine;
using HomeAutomation.Tests.Server;
using Xunit;

namespace HomeAutomation.Tests.ClientModules
{
    /// <summary>
    /// The client screens' commands through their view models, 012's wrapper services and 025's session against the
    /// server Core runs in-process.
    /// </summary>
    [Collection("Server")]
    public class ClientScreenTests : IDisposable
    {
        /// <summary>
        /// Built anew for each test, since xUnit creates one instance of the class per test.
        /// </summary>
        private readonly ClientServices m_Client = new ClientServices();

        /// <summary>
        /// The fixture argument is not used directly; asking for it ties the class to the shared
        /// server instance.
        /// </summary>
        public ClientScreenTests(ServerFixture server)
        {
        }

        public void Dispose()
        {
            // Stops the client session; the derogation test is the one that starts it with
            // Connect.
            m_Client.Dispose();
        }

        [Fact]
        public void TimelineStepDerogatedForTomorrowThenReactivated()
        {
            // The engine is fetched from the Core by name and cast, so the test writes and reads
            // program data on the server side directly.
            var programs = (TimeProgramEngine)Core.Instance["TimeProgramEngine"];
            // One active program with no steps yet; Single expects exactly one stored program
            // back, carrying the server's Id.
            TimeProgramBO program = programs.AddTimePrograms(new List<TimeProgramBO> { new TimeProgramBO { Name = "Wake", Description = "", Icon = "",
                State = Braroren.Open.Common.Enumerations.ProgramState.Active, RecordingMode = RecordingMode.None, StepIds = new List<int>() } }).Single();
            // A fixed-hour step at 07:15 with one enabled device action is stored under the
            // program; its Id and its action's Id come from the server and are reused in the
            // client-side hour below.
            StepBO stored = programs.AddStepsByTimeProgramId(new List<StepBO> { new StepBO { Mode = StepMode.Hour, Hour = new TimeSpan(7, 15, 0), State = StepActionState.Enable,
                StepActions = new List<StepActionBO> { new StepActionBO { Target = "urn:wake", Method = "SetTarget", Param = "1", Type = ItemType.Device, State = StepActionState.Enable } } } },
                program.Id).Single();
            int stepId = stored.Id;
            // Tomorrow, and the exceptions are later looked up by this same day.
            DateTime day = DateTime.Today.AddDays(1);
            // The wrapper under test reaches the server through the shared session and server
            // services and reads the set clock.
            var times = new TimeProgrammationWrapperService(m_Client.Session, m_Client.Server, m_Client.Clock, m_Client.Devices);
            // The session is opened before the view model's command sends anything.
            m_Client.Connect();
            // The hour as the day timeline gets it from GetDayProgrammation; that loads 034's WeekModelItem, whose WPF
            // Color Mono cannot load, so the hour is built here from the stored step.
            var hour = new HourProgrammationItem { Time = new TimeSpan(7, 15, 0), Type = StepType.Fixed, Steps = new List<StepItem> { new StepItem { Id = stepId,
                Time = new TimeSpan(7, 15, 0), Type = StepType.Fixed, Actions = new List<StepActionItem> { new StepActionItem { Id = stored.StepActions[0].Id,
                StepId = stepId, Type = StepActionType.Device, Target = "urn:wake", ActionName = "SetTarget", Parameters = "1" } } } } };

            // The view model is opened in edit mode for the day chosen above.
            var step = new HourProgrammationItemViewModel(hour, day, times, m_Client.Devices, m_Client.Clock) { IsInEditMode = true };
            // The test does not assume the change is visible at once, so the state is polled
            // below.
            step.ToggleDerogateModeCommand.Execute();
            // Each poll refreshes the view model from the step item before reading IsDerogate;
            // WaitFor gives up after 100 tries of 100 ms, about 10 s, and the asserts then report
            // the result.
            ClientServices.WaitFor(() => { step.UpdateState(hour.Steps[0]); return step.IsDerogate; });

            // The server must now hold a step-type exception for tomorrow whose Target is the step
            // Id as text.
            Assert.Contains(programs.GetProgramExceptionsByDay(day), e => e.Type == TimeProgramType.Step && e.Target == stepId.ToString());
            Assert.True(step.IsDerogate);

            // A second toggle reactivates the step, which must remove that exception.
            step.ToggleDerogateModeCommand.Execute();
            ClientServices.WaitFor(() => { step.UpdateState(hour.Steps[0]); return !step.IsDerogate; });
            Assert.False(step.IsDerogate);
            Assert.DoesNotContain(programs.GetProgramExceptionsByDay(day), e => e.Type == TimeProgramType.Step && e.Target == stepId.ToString());
            // The program is removed so later tests on the same server don't see it.
            programs.RemoveTimeProgramsByIds(new List<int> { program.Id });
        }

        [Fact]
        public void TimelineDeviceActionShowsTheGroupsHoldingItsDevice()
        {
            // The device's groups as 012's wrapper keeps them once read from the house configuration (034's
            // HouseConfiguration holds WPF types Mono cannot load).
            typeof(Braroren.Domovea.Communication.Device.DeviceWrapperService).GetField("m_DeviceGroups", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(m_Client.Devices, new Dictionary<string, List<GroupItem>> { { "urn:lamp", new List<GroupItem> { new GroupItem { Name = "Kitchen" }, new GroupItem { Name = "Hall" } } } });
            // The action view model below gets the same device service instance that holds the
            // planted dictionary.
            var times = new TimeProgrammationWrapperService(m_Client.Session, m_Client.Server, m_Client.Clock, m_Client.Devices);
            var device = new DeviceItem { Urn = "urn:lamp", Name = "Lamp", DeviceType = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Dimmer };
            var stepAction = new StepActionItem { Id = 1, Type = StepActionType.Device, Target = "urn:lamp", ActionName = "SetTarget", Parameters = "1" };

            // Both the device and the action point at "urn:lamp", the key planted above.
            var action = new GenericActionItemViewModel(device, stepAction, DateTime.Today.AddDays(1), times, m_Client.Devices, m_Client.Clock);

            Assert.True(action.IsLinkedToGroups);
            // The group names come back in their list order, joined with a comma and a space.
            Assert.Equal("Kitchen, Hall", action.GroupListString);
        }

        [Fact]
        public void TheScenePeriodFilterKeepsTheCheckedModeWhenTheGroupUnchecksTheOldOne()
        {
            // Starts in Day mode.
            var filters = new SequencePeriodFiltersViewModel(SequencePeriodFilterMode.Day);

            // A radio group: Week is checked, then the group unchecks Day.
            filters.IsWeekMode = true;
            // Unchecking Day after Week is set must leave Mode at Week rather than reset it.
            filters.IsDayMode = false;

            Assert.Equal(SequencePeriodFilterMode.Week, filters.Mode);
        }
    }
}
