/*
 * Checks that the client view models and wrapper services read the server's values as intended,
 * for cases where client and server use different numbers or names for the same thing. Each test
 * writes its data on the server side, usually through DALAccessor's data layer or an engine from
 * Core, then reads it back through a connected ClientServices session and the same service or view
 * model the app uses. xUnit makes a new instance for each test, so every test gets its own
 * connection, opened in the constructor and closed in Dispose. Tests that change shared server
 * state undo it in finally blocks, so later tests in the Server collection see the starting state
 * again.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.Update;
using Braroren.Domovea.Communication.Automation;
using Braroren.Domovea.Communication.History;
using Braroren.Domovea.Communication.TimeProgrammation;
using Braroren.Domovea.Communication.Update;
using Braroren.Domovea.Infrastructure.Events.Update;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Automation;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.IO.Compression;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.HomeServer;
using Braroren.Open.Server.Engine.TimeProgramEngine;
using HomeAutomation.Tests.ClientModules;
using HomeAutomation.Tests.Controllers;
using HomeAutomation.Tests.Server;
using CommonServiceLocator;
using Microsoft.CSharp;
using Microsoft.Practices.Prism.Events;
using Xunit;
using Quiet = HomeAutomation.Tests.Client.ClientServicesTests.Quiet;
using ClientEnums = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using ClientMeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;

namespace HomeAutomation.Tests.Client
{
    /// <summary>
    /// Where the client (009, 012, 025, 065) and the server name one thing with two numbers: profile extensions, scenario
    /// play and stop, energy history, camera zoom, step-action types, thermostat types, refusal codes and the product the
    /// update check looks for, through the client against Core.
    /// </summary>
    [Collection("Server")]
    public class ClientJoinTests : IDisposable
    {
        private readonly ClientServices m_Client = new ClientServices();

        /// <summary>
        /// xUnit passes in the Server collection's shared fixture; the body uses only the client,
        /// while server data is reached through the static DALAccessor and Core.
        /// </summary>
        public ClientJoinTests(ServerFixture server)
        {
            m_Client.Connect();
        }

        public void Dispose()
        {
            // Runs after each test, so no session outlives the test that opened it.
            m_Client.Dispose();
        }

        [Fact]
        public void TheProfileIsReadWithThePanelsExtension()
        {
            int id = DALAccessor.Instance.DataLayer.AddProfile("Panel").ID;

            // As 012's ProfileWrapperService.GetProfileById and SaveProfile ask for it (the service holds a WPF
            // ImageSource, which Mono cannot load).
            ProfileExtension extension = m_Client.Session.Session.ProfileServant.GetProfileExtensionByProfileId(id, ClientEnums.ProfileExtensionTypes.Domotouch);

            // The client asks for Domotouch and the server's stored configuration has to come back
            // tagged Domotouch8, which shows that the two enums are mapped onto each other.
            Assert.Contains("<Extension type=\"Domotouch8\">", extension.Configuration);
        }

        [Fact]
        public void PlayStartsTheScenarioPlaysItAgainOnceFinishedAndStopStopsIt()
        {
            // A manual sequence whose start leads to a state holding a delay before the final
            // state, so it stays Running long enough for the client to see Playing.
            string srml = "<Sequence id=\"wf-play\"><ManualSequence><Start id=\"s1\" target=\"w1\" type=\"State\"/>" +
                "<State id=\"w1\"><Delay><Param name=\"Delay\" expr=\"50000000\"/></Delay><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            int id = DALAccessor.Instance.DataLayer.AddSequence("Five seconds", "", "", true, true, srml, "", new List<int>(), SequenceMode.Manu, 0).ID;
            var home = (HomeServerDevice)Core.Instance["HomeServer"];
            var scenario = new AutomationActionViewModel(id, "Five seconds", m_Client.Clock, new AutomationWrapperService(m_Client.Session, m_Client.Devices, m_Client.Clock, m_Client.Server));
            // Every call fetches the automation properties from the server again and applies them
            // to the view model, so each poll by WaitFor sees current server state.
            Func<ClientEnums.SequenceState> state = () =>
            {
                scenario.ApplyProperties(m_Client.Session.Session.AutomationServant.GetAutomationProperties(id, false));
                return scenario.State;
            };
            try
            {
                // A new sequence has to start out Stopped, or the later Playing checks would prove
                // nothing.
                Assert.Equal(ClientEnums.SequenceState.Stopped, state());

                scenario.PlayPauseCommand.Execute();
                ClientServices.WaitFor(() => state() == ClientEnums.SequenceState.Playing);
                Assert.Equal(SequenceStatus.Running, home.GetSequenceStatus(id));

                // Run to its end, the server's Finished reads as Stopped and Play launches it again.
                ClientServices.WaitFor(() => home.GetSequenceStatus(id) == SequenceStatus.Finished);
                // When the sequence has run to its end the server reports Finished, and the client
                // shows that as Stopped, the same as a sequence that never ran.
                Assert.Equal(ClientEnums.SequenceState.Stopped, state());
                scenario.PlayPauseCommand.Execute();
                ClientServices.WaitFor(() => state() == ClientEnums.SequenceState.Playing);
                Assert.Equal(SequenceStatus.Running, home.GetSequenceStatus(id));

                // After a replay, Stop has to bring the server back to Idle rather than Finished.
                scenario.StopCommand.Execute();
                ClientServices.WaitFor(() => state() == ClientEnums.SequenceState.Stopped);
                Assert.Equal(SequenceStatus.Idle, home.GetSequenceStatus(id));
            }
            finally
            {
                // Always removed, even when an assert fails, so other tests do not find a leftover
                // sequence.
                DALAccessor.Instance.DataLayer.RemoveSequence(id);
            }
        }

        [Fact]
        public void AnActivatedTriggerOfTheServerIsCachedActivated()
        {
            int id = DALAccessor.Instance.DataLayer.AddSequence("Triggered", "", "", true, true, "<Sequence id=\"wf-trig\"><ManualSequence><Start id=\"s1\" target=\"f1\" type=\"Final\"/><Final id=\"f1\"/></ManualSequence></Sequence>",
                "", new List<int>(), SequenceMode.Manu, 0).ID;
            // A daily scheduled trigger starting today with no end date; the scheduled action at
            // the next line links it to the sequence as a START.
            var trigger = DALAccessor.Instance.DataLayer.AddScheduledTrigger(new ScheduledTriggerBO(Guid.NewGuid(), DateTime.Today.Ticks, DateTime.MaxValue.Ticks, -1, RecursivityMode.Daily, 1,
                RankDay.None, 0, 0, true, DateTimeComponent.Full, "", 3, 0, 0, new List<TriggerExceptionBO>()));
            DALAccessor.Instance.DataLayer.AddScheduledAction(trigger.Id, id, SequenceAction.START);
            try
            {
                var service = new AutomationWrapperService(m_Client.Session, m_Client.Devices, m_Client.Clock, m_Client.Server);

                service.GetSchedulationDefinitionAsync(2, new[] { id }, null);
                // The definition arrives asynchronously; GetTriggersFromSequenceId stays null
                // until the cache holds it.
                ClientServices.WaitFor(() => service.GetTriggersFromSequenceId(id) != null);

                // Exactly one trigger has to be cached for the sequence, and it has to keep the
                // server's activated flag.
                Assert.True(service.GetTriggersFromSequenceId(id).Single().Activated);
            }
            finally
            {
                // The trigger is removed before the sequence it points at.
                DALAccessor.Instance.DataLayer.RemoveScheduledTriggers(new List<Guid> { trigger.Id });
                DALAccessor.Instance.DataLayer.RemoveSequence(id);
            }
        }

        [Fact]
        public void TheHouseStatusReadFromTheServerIsTheOneReadAgainAfterwards()
        {
            var automation = m_Client.Session.Session.AutomationServant;
            // Night is set straight through the servant, so the wrapper service is the only one
            // reading it back.
            automation.SetHouseStatus(ClientEnums.HouseStatus.Night);
            try
            {
                var service = new AutomationWrapperService(m_Client.Session, m_Client.Devices, m_Client.Clock, m_Client.Server);
                // Starts at a value other than Night, so the assert below can pass only once the
                // callback has written the server's answer.
                var read = ClientEnums.HouseStatus.AtHome;

                Assert.Equal(ClientEnums.HouseStatus.Night, service.GetHouseStatus());
                service.GetHouseStatusAsync(result => read = result.Result);

                // Checked right after the call returns: the test needs the async read to have run
                // its callback by then.
                Assert.Equal(ClientEnums.HouseStatus.Night, read);
            }
            finally
            {
                // Put back to AtHome so later tests find the house in that status.
                automation.SetHouseStatus(ClientEnums.HouseStatus.AtHome);
            }
        }

        [Fact]
        public void TheServersElectricityHistoryIsReadAsEnergy()
        {
            SubscriptionBOV2 subscription = DALAccessor.Instance.DataLayer.AddSubscription("Home", MeasureDataType.ElectricalConsomation);
            DALAccessor.Instance.DataLayer.AddTariff("Base", subscription.ID);
            // An electricity meter under the subscription, with the urn the service is queried by
            // below.
            DevicePropertyBO property = DALAccessor.Instance.DataLayer.AddDeviceProperty("Energy", MeasureDataType.ElectricalConsomation, "urn:client:meter", subscription.ID, false, 0, null,
                DateTime.Now, MeasureType.SlowCounter, TimeSpan.Zero, 1048576, true, TimeSpan.FromDays(365), DateTime.Now, null, MeasureSavePolicy.Basic, 0, 0);
            var history = DALAccessor.Instance.DataLayer.AddMeasureHistory(property.ID, new DateTime(2020, 3, 5));
            // One zipped day of history for 5 March 2020; the numbers after the bars, 500, 500 and
            // 1000, add up to 2000.
            DALAccessor.Instance.DataLayer.SetMeasureHistoryData(history.ID, DataZipper.ZipData(System.Text.Encoding.UTF8.GetBytes("<H id=\"" + property.ID
                + "\" dT=\"System.Double\"><Mo d=\"03/2020\"><D d=\"5\">3600|500;7200|500;46800|1000</D></Mo></H>")));
            var service = new HistoryWrapperService(new EventAggregator(), m_Client.Session, Quiet.Of<IHistoryCacheService>(), Quiet.Of<IDeviceWrapperService>());

            service.InitializeHistoryData();

            // The week holding 5 March has to report the day's sum, 500 + 500 + 1000 = 2000, to
            // six decimal places, read as energy.
            Assert.Equal(2000, service.GetEnergyHistoryWeekItem("urn:client:meter", new DateTime(2020, 3, 5), ClientMeasureType.Energy).Value, 6);
        }

        [Fact]
        public void TheEnergyDayIsReadAsADayItem()
        {
            SubscriptionBO subscription;
            // The configurator's steps: a subscription with its tariff set on it, then a meter measured under it.
            using (var configurator = new SocketClient("127.0.0.1", 4506))
            {
                // The measuring contract is used over a separate socket connection, the way the
                // configurator makes these calls.
                var measuring = configurator.CreateChannel<IMeasuringServiceContract>("HomeServerConfiguration/configurateur");
                subscription = measuring.AddSubscription("Home tariff", MeasureDataType.ElectricalConsomation).Subscription;
                // The new tariff's id is set as the subscription's current tariff and then saved
                // on the next line; without that the subscription has no tariff.
                subscription.CurrentTariffId = measuring.AddTariff("Base", subscription.ID).Tariff.ID;
                measuring.SetSubscription(subscription, true);
            }
            DALAccessor.Instance.DataLayer.AddDeviceProperty("Energy", MeasureDataType.ElectricalConsomation, "urn:client:daymeter", subscription.ID, false, 0, null,
                DateTime.Now, MeasureType.SlowCounter, TimeSpan.Zero, 1048576, true, TimeSpan.FromDays(365), DateTime.Now, null, MeasureSavePolicy.Basic, 0, 0);
            var service = new HistoryWrapperService(new EventAggregator(), m_Client.Session, Quiet.Of<IHistoryCacheService>(), Quiet.Of<IDeviceWrapperService>());

            service.InitializeHistoryData();

            // Because the subscription has a current tariff, the day item has to be the
            // tariff-aware type.
            Assert.IsType<HistoryDayItemWithTariff>(service.GetEnergyHistoryDayItem("urn:client:daymeter", DateTime.Today, ClientMeasureType.Energy));
        }

        [Fact]
        public void TheUpdateCheckFindsTheAppsProductInTheServersManifestAtItsVersion()
        {
            // 012's UpdateService takes the product id from the app's configuration (009's App.config, built as
            // Braroren.Domovea.exe.config) and the version from the entry assembly, which the test host lacks: a program
            // of the app's version with the app's configuration runs the check.
            string app = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Braroren.Domovea.exe");
            // The program is compiled next to the test binaries and references this test assembly,
            // so its Main can call CheckServerUpdate.
            var options = new CompilerParameters(new[] { GetType().Assembly.Location }, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateCheck.exe")) { GenerateExecutable = true };
            // The generated assembly takes the installed app's version, so the version that
            // UpdateService reads from the entry assembly is the app's; an empty error list shows
            // that compilation succeeded.
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, "[assembly: System.Reflection.AssemblyVersion(\"" + AssemblyName.GetAssemblyName(app).Version +
                "\")] static class Entry { static void Main() { System.Console.Write(HomeAutomation.Tests.Client.ClientJoinTests.CheckServerUpdate()); } }").Errors);
            // Copied to the generated program's own .config name, so its configuration is the
            // app's, product id included.
            File.Copy(app + ".config", options.OutputAssembly + ".config", true);
            Process run = Process.Start(new ProcessStartInfo("mono", options.OutputAssembly) { UseShellExecute = false, RedirectStandardOutput = true });

            Assert.Equal("1.0.0.0 1.0.0.0 no update", run.StandardOutput.ReadToEnd());
        }

        /// <summary>
        /// As the settings page checks the server for an update, connected: the versions read and the answer. The service is
        /// built without its constructor, whose dialog service (it names WPF types) Mono cannot load; a startup check
        /// that finds no update opens no dialog.
        /// </summary>
        public static string CheckServerUpdate()
        {
            using (var services = new ClientServices())
            {
                services.Connect();
                // The server settings are read first, as on the settings page, before the update
                // check.
                services.Server.GetServerSettings();
                // Creates the service without calling its constructor, so none of its fields are
                // set apart from the three written below by name.
                var update = (UpdateService)FormatterServices.GetUninitializedObject(typeof(UpdateService));
                // The update check is switched on and gets the English localization and this
                // connection's server wrapper; a renamed private field would make GetField return
                // null here.
                foreach (var field in new Dictionary<string, object> { { "m_IsUpdateEnabled", true }, { "m_LocalizationService", new English() }, { "m_ServerWrapperService", services.Server } })
                    typeof(UpdateService).GetField(field.Key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(update, field.Value);
                // Stays " no answer" unless the event fires; the leading space keeps it apart from
                // the versions in the returned line.
                string answer = " no answer";
                // The true keeps a strong reference to the lambda, so the subscription is not
                // dropped before the event is published.
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<UpdateNotAvailableEvent>().Subscribe(p => answer = " no update", true);

                update.CheckUpdate(UpdateType.Server, true);

                // The versions the check found are read from a private field, as the service has
                // no public way to give them.
                var read = (Braroren.Framework.Updater.SoftwareUpdater.UpdateAvailability)typeof(UpdateService).GetField("m_UpdateAvailability", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(update);
                return read.CurrentVersion + " " + read.AvailableProductVersion + answer;
            }
        }

        /// <summary>The app's localization in English (012's LocalizationService holds WPF fonts, which Mono cannot load).</summary>
        private sealed class English : ILocalizationService
        {
            /// <summary>
            /// Fixed to en-US; the members below do nothing or return null, which is enough for the
            /// update check.
            /// </summary>
            public CultureInfo CurrentCulture { get { return CultureInfo.GetCultureInfo("en-US"); } }
            public ICollection<CultureInfo> AvailableCultures { get { return null; } }
            public ICollection<CultureInfo> AvailableCulturesEasyTool { get { return null; } }
            public void ChangeCulture(CultureInfo culture) { }
            public void ChangeCulture(string cultureName) { }
            public void UpdateResources() { }
            public void RegisterManager(ILocalizationManager manager) { }
            public string GetString(string resourcesManagerName, string key) { return null; }
        }

        [Fact]
        public void ZoomMoreAndLessReachTheCamera()
        {
            using (var camera = new StandIn("camera/camerasim.py", "--port 0"))
            {
                int port = new Uri(camera.Ready.Substring("ready ".Length)).Port;
                // The port is part of the urn, so each run registers a camera with a different id.
                string urn = "urn:client:ptz" + port;
                DALAccessor.Instance.DataLayer.AddCamera("Hall", "", "2", urn, "127.0.0.1", port, "", "", false, new List<int> { 1 }, "", "", "", "", "",
                    false, false, false, 0, false, false, "", "", "http://127.0.0.1:" + port + "/image.jpg", "", 0, new List<CameraPresetBO>(),
                    "", "PTZCamera", false, Guid.Empty, "", 0, 0, 0, 0);
                // The zoom values are serialized the same way the client serializes them, so the
                // server has to parse the client's form.
                var serializer = new GenericSerializer();

                // As 012's CameraWrapperService.ZoomMore and ZoomLess send them.
                m_Client.Session.Session.DeviceServant.SendAction(new DeviceAction(urn, "Zoom", new Dictionary<int, string> { { 0, serializer.Serialize(ZoomAction.More) } }));
                Assert.NotNull(camera.WaitFor("order /ptz?zoom=in"));
                m_Client.Session.Session.DeviceServant.SendAction(new DeviceAction(urn, "Zoom", new Dictionary<int, string> { { 0, serializer.Serialize(ZoomAction.Less) } }));
                Assert.NotNull(camera.WaitFor("order /ptz?zoom=out"));
            }
        }

        [Fact]
        public void StepActionsKeepTheServersTypes()
        {
            var programs = (TimeProgramEngine)Core.Instance["TimeProgramEngine"];
            TimeProgramBO program = programs.AddTimePrograms(new List<TimeProgramBO> { new TimeProgramBO { Name = "Typed", Description = "", Icon = "",
                State = Braroren.Open.Common.Enumerations.ProgramState.Active, RecordingMode = RecordingMode.None, StepIds = new List<int>() } }).Single();
            // Builds enabled SetTarget actions that differ only in item type and target.
            Func<ItemType, string, StepActionBO> action = (type, target) => new StepActionBO { Target = target, Method = "SetTarget", Param = "1", Type = type, State = StepActionState.Enable };
            // One step at 08:00 holding one action for each of the four item types, in a fixed
            // order.
            programs.AddStepsByTimeProgramId(new List<StepBO> { new StepBO { Mode = StepMode.Hour, Hour = new TimeSpan(8, 0, 0), State = StepActionState.Enable,
                StepActions = new List<StepActionBO> { action(ItemType.Device, "urn:client:lamp"), action(ItemType.Sequence, "5"), action(ItemType.Camera, "urn:client:cam"), action(ItemType.Group, "1") } } },
                program.Id);
            try
            {
                // As 012's TimeProgrammationWrapperService loads its programs.
                var request = new GetTimeProgramItems(new List<Criteria> { new Criteria("IncludeData", new GenericSerializer().Serialize(true)) }, 1);
                var stored = m_Client.Session.Session.TimeProgramServant.GetTimeProgramItems(new List<GetTimeProgramItems> { request }).Cast<TimeProgramWithData>().Single(p => p.Id == program.Id);

                var steps = TimeProgrammationObjectConverter.ConvertFromTimeProgramWidthData(stored).Steps;

                // The client types have to come back in the same order as the server types, one
                // for one, which shows each is mapped to its own counterpart.
                Assert.Equal(new[] { StepActionType.Device, StepActionType.Sequence, StepActionType.Camera, StepActionType.Group }, steps.Single().Actions.Select(a => a.Type).ToArray());
            }
            finally
            {
                // Removes the program, along with the steps it holds, so other tests do not see
                // it.
                programs.RemoveTimeProgramsByIds(new List<int> { program.Id });
            }
        }

        [Fact]
        public void RefusedAutomationActionsThrowMethodExceptionsWithTheServersCodes()
        {
            var automation = m_Client.Session.Session.AutomationServant;

            // "x" cannot be read as a house status, so the server refuses it.
            var badStatus = Assert.Throws<MethodException>(() => automation.SendAction(new AutomationAction { MethodName = "SetHouseStatus", Parameters = new Dictionary<int, string> { { 0, "x" } } }));
            // ExecuteSequenceAction given no parameters is refused for their count.
            var noAction = Assert.Throws<MethodException>(() => automation.SendAction(new AutomationAction { Id = 1, MethodName = "ExecuteSequenceAction", Parameters = new Dictionary<int, string>() }));

            // The client's error codes have to match the server's refusal codes through the
            // MethodException.
            Assert.Equal(ClientEnums.ErrorCode.BadHouseStatus, badStatus.ErrorCode);
            Assert.Equal(ClientEnums.ErrorCode.BadNumberOfParameters, noAction.ErrorCode);
        }

        [Fact]
        public void OnlyAHeatingOnlyThermostatShowsNoHeatingOrCoolingIndication()
        {
            // The type as a server thermostat (023) writes it into its properties.
            Func<ThermostatType, bool> indication = type =>
            {
                var indicator = new ThermostatIndicatorViewModel("urn:thermostat", IndicatorType.MixedThermostat);
                // The type is written with the invariant-culture serializer, in the same form as a
                // server thermostat stores it.
                indicator.ApplyProperties(new DeviceProperties("urn:thermostat", 0, new Dictionary<string, string> { { "ThermostatType", new InvariantCultureStringSerializer().Serialize(type) } }, new Dictionary<string, string>()));
                return indicator.HasHeatAndColdIndication;
            };

            // Heating alone is the only type without the heat-and-cold indication; HeatingCooling
            // has to show it.
            Assert.False(indication(ThermostatType.Heating));
            Assert.True(indication(ThermostatType.HeatingCooling));
        }
    }
}
