/*
 * Tests that drive the client's wrapper services against the shared running server over a loopback
 * session, checking what they read, load and change. A static Unity container is built once and
 * set as the global service locator, so services that resolve through it get an event aggregator
 * and a logger. Each test gets its own SessionWrapperService, started in the constructor and
 * stopped in Dispose. Quiet proxies fill the dependencies a test does not exercise. The history
 * tests write measure histories through DALAccessor's data layer, each under its own device urn,
 * and then read them back through the services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Communication.History;
using Braroren.Domovea.Communication.Server;
using Braroren.Domovea.Communication.Session;
using Braroren.Domovea.Communication.TimeProgrammation;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Framework.IO.Compression;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using CommonServiceLocator;
using HomeAutomation.Tests.Scheduling;
using HomeAutomation.Tests.Server;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Xunit;
using ClientEnums = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace HomeAutomation.Tests.Client
{
    /// <summary>
    /// 012's wrapper services as the client app's view models call them (no UI), through 025 and Ice to Core.
    /// </summary>
    [Collection("Server")]
    public class ClientServicesTests : IDisposable, IClassFixture<KnxLightOnCore>
    {
        /// <summary>Stands in for the app's services a call does not use: every call answers the default value.</summary>
        internal sealed class Quiet : RealProxy
        {
            /// <summary>
            /// The proxied type must be an interface or a MarshalByRefObject type, or the
            /// transparent proxy cannot be created.
            /// </summary>
            public Quiet(Type type) : base(type) { }

            /// <summary>
            /// Every member call made on the transparent proxy arrives here, including property
            /// getters, because they are methods too.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // The reply is chosen by the called method's declared return type, so one proxy
                // can answer for any member of the interface.
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // Value types get their zero value from Activator.CreateInstance (for example,
                // bool gives false and int gives 0), while void and reference types get null. The
                // reply carries no out arguments.
                return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
            }

            public static T Of<T>()
            {
                // The proxy is cast to T, so a T that is neither an interface nor a
                // MarshalByRefObject type fails here rather than at the first call.
                return (T)new Quiet(typeof(T)).GetTransparentProxy();
            }
        }

        /// <summary>The app's container as its bootstrapper fills it for these services.</summary>
        private static readonly IUnityContainer Container = CreateContainer();

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// session.
        /// </summary>
        private readonly SessionWrapperService m_Session = new SessionWrapperService();

        /// <summary>
        /// The container is built once, on the type's first use. Setting the locator provider makes
        /// any ServiceLocator lookup resolve from this same container.
        /// </summary>
        private static IUnityContainer CreateContainer()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // The generic argument is inferred from Quiet.Of's return type, so the proxy is
            // registered as ILoggerService.
            container.RegisterInstance(Quiet.Of<ILoggerService>());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            return container;
        }

        /// <summary>
        /// Taking ServerFixture makes xUnit supply the collection's shared server before the
        /// session starts. A failed connection fails the test at construction.
        /// </summary>
        public ClientServicesTests(ServerFixture server)
        {
            Assert.True(m_Session.Start("127.0.0.1", 4505));
        }

        public void Dispose()
        {
            m_Session.Stop();
        }

        [Fact]
        public void SessionServiceOpensAndClosesTheSession()
        {
            Assert.Equal(ClientEnums.ConnectionState.Connected, m_Session.Session.SessionState);

            // Stop clears the session as well as the connection state, which the next two asserts
            // check.
            m_Session.Stop();

            Assert.False(m_Session.IsConnected);
            Assert.Null(m_Session.Session);
        }

        [Fact]
        public void HouseConfigurationIsLoadedIntoTheModel()
        {
            // As DeviceWrapperService loads it (its ICachingService names WPF's BitmapImage, which Mono lacks).
            var house = new HouseConfiguration();
            // The configuration returned by the session is loaded into the same model type the app
            // fills.
            house.Load(m_Session.Session.GetHouseConfiguration((ClientEnums.ElementType)511));

            // The model's version must equal the version the server reports as current, which
            // shows the loaded data is the current configuration.
            Assert.Equal(m_Session.Session.GetCurrentHouseConfigurationVersions().HouseConfigurationVersion, house.ConfigurationVersion);
            GroupItem home = Assert.Single(house.Groups, g => g.Name == "Home");
            Assert.Equal("L0_A_A_0001", home.IconId);
            // The fixture's light must be one of the device urns in the Home group.
            Assert.Contains(KnxLightOnCore.Light, home.DeviceUrns);
        }

        [Fact]
        public void ACamerasPresetsAreLoadedIntoTheModel()
        {
            // As 004's CamerasXmlSerializer writes a camera.
            var camera = new CameraItem();
            camera.Load(XElement.Parse("<Camera Urn=\"urn:cam\"><CameraPresets><CameraPreset Id=\"4\" Name=\"Door\" Order=\"0\" /></CameraPresets></Camera>"));

            Assert.Equal("Door", Assert.Single(camera.Presets).Name);
        }

        [Fact]
        public void AStepActionDerogatedOnTheServerIsSeenAndActivatedAgain()
        {
            var serializer = new Braroren.Open.Common.CommunicationLayer.Clients.Serializer.GenericSerializer();
            // This adds an exception for step action 41 that begins and ends today, so it
            // derogates only today. The target and dates go through the generic serializer because
            // the servant takes them in serialized form.
            m_Session.Session.TimeProgramServant.AddProgramExceptions(new List<ProgramException> { new ProgramException
            {
                Type = (int)ClientEnums.TimeProgramType.StepAction, Target = serializer.Serialize(41),
                BeginDate = serializer.Serialize(DateTime.Today), EndDate = serializer.Serialize(DateTime.Today)
            } });
            // Made before the connection, as the app's container makes it: it takes the server's events once connected.
            m_Session.Stop();
            // The clock proxy answers defaults for every call.
            IClockService clock = Quiet.Of<IClockService>();
            var service = new TimeProgrammationWrapperService(m_Session, new ServerWrapperService(m_Session, clock), clock, Quiet.Of<IDeviceWrapperService>());
            // The service already exists when this session starts. Dispose stops this second
            // session.
            Assert.True(m_Session.Start("127.0.0.1", 4505));
            // Id 41 matches the exception's target.
            var action = new StepActionItem { Id = 41, StepId = 40 };

            Assert.True(service.IsStepActionDerogate(DateTime.Today, action));
            // Tomorrow falls outside the exception's single day.
            Assert.False(service.IsStepActionDerogate(DateTime.Today.AddDays(1), action));

            service.ActivateStepAction(DateTime.Today, action);
            // Activation reaches the client asynchronously, so the test polls up to 50 times at
            // 100 ms each (about 5 s) before the final assert.
            for (int i = 0; i < 50 && service.IsStepActionDerogate(DateTime.Today, action); i++)
                Thread.Sleep(100);
            Assert.False(service.IsStepActionDerogate(DateTime.Today, action));
        }
        [Fact]
        public void TemperaturesStoredOnTheServerAreAveragedByDayAndWeek()
        {
            // Two days of one week stored as the measuring engine stores them: zipped history XML, samples "seconds|value".
            DevicePropertyBO property = DALAccessor.Instance.DataLayer.AddDeviceProperty("Temperature", MeasureDataType.Temperature, "urn:client:thermometer", 0, false, 0, null,
                DateTime.Now, MeasureType.SlowCounter, TimeSpan.Zero, 1048576, true, TimeSpan.FromDays(365), DateTime.Now, null, MeasureSavePolicy.Basic, 0, 0);
            // The history begins on the 3rd and holds both the 3rd and the 4th.
            var history = DALAccessor.Instance.DataLayer.AddMeasureHistory(property.ID, new DateTime(2020, 3, 3));
            DALAccessor.Instance.DataLayer.SetMeasureHistoryData(history.ID, DataZipper.ZipData(System.Text.Encoding.UTF8.GetBytes("<H id=\"" + property.ID
                + "\" dT=\"System.Double\"><Mo d=\"03/2020\"><D d=\"3\">3600|18;7200|22</D><D d=\"4\">3600|16;7200|19;10800|20</D></Mo></H>")));
            var service = new HistoryWrapperService(new EventAggregator(), m_Session, Quiet.Of<IHistoryCacheService>(), Quiet.Of<IDeviceWrapperService>());

            // This is called before the getters, which read the history data it loads.
            service.InitializeHistoryData();
            TemperatureHistoryDayItem day = service.GetTemperatureHistoryDayItem("urn:client:thermometer", new DateTime(2020, 3, 4));
            TemperatureHistoryWeekItem week = service.GetTemperatureHistoryWeekItem("urn:client:thermometer", new DateTime(2020, 3, 4));

            Assert.Equal(18, day.Value, 6);   // (min + max) / 2
            // The 3rd gives (18 + 22) / 2 = 20 and the 4th gives (16 + 20) / 2 = 18, so the week
            // is (20 + 18) / 2 = 19.
            Assert.Equal(19, week.Value, 6);  // the mean of the days' values
        }

        [Fact]
        public void AWeekAskedFromMidWeekHoldsTheHistoryThatEndedBeforeThatDay()
        {
            // The first history closes on Wednesday when the second starts; the week is asked from Thursday.
            DevicePropertyBO property = DALAccessor.Instance.DataLayer.AddDeviceProperty("Temperature", MeasureDataType.Temperature, "urn:client:midweek", 0, false, 0, null,
                DateTime.Now, MeasureType.SlowCounter, TimeSpan.Zero, 1048576, true, TimeSpan.FromDays(365), DateTime.Now, null, MeasureSavePolicy.Basic, 0, 0);
            var first = DALAccessor.Instance.DataLayer.AddMeasureHistory(property.ID, new DateTime(2020, 3, 2));
            DALAccessor.Instance.DataLayer.SetMeasureHistoryData(first.ID, DataZipper.ZipData(System.Text.Encoding.UTF8.GetBytes("<H id=\"" + property.ID
                + "\" dT=\"System.Double\"><Mo d=\"03/2020\"><D d=\"3\">3600|18;7200|22</D></Mo></H>")));
            // The second history begins on the 4th, which closes the first one. That leaves the
            // 3rd only in the first history.
            var second = DALAccessor.Instance.DataLayer.AddMeasureHistory(property.ID, new DateTime(2020, 3, 4));
            DALAccessor.Instance.DataLayer.SetMeasureHistoryData(second.ID, DataZipper.ZipData(System.Text.Encoding.UTF8.GetBytes("<H id=\"" + property.ID
                + "\" dT=\"System.Double\"><Mo d=\"03/2020\"><D d=\"4\">3600|16;7200|19;10800|20</D></Mo></H>")));
            var service = new HistoryWrapperService(new EventAggregator(), m_Session, Quiet.Of<IHistoryCacheService>(), Quiet.Of<IDeviceWrapperService>());

            service.InitializeHistoryData();
            TemperatureHistoryWeekItem week = service.GetTemperatureHistoryWeekItem("urn:client:midweek", new DateTime(2020, 3, 5));

            // If the week were read only from the history open on the 5th, it would hold just the
            // 4th and give 18, not 19.
            Assert.Equal(19, week.Value, 6);  // Tuesday's 20 and Wednesday's 18
        }
    }
}
