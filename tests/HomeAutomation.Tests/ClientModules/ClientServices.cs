using System;
using System.Runtime.Serialization;
using System.Threading;
using Braroren.Domovea.Communication.Device;
using Braroren.Domovea.Communication.Server;
using Braroren.Domovea.Communication.Session;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;
using log4net;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Xunit;

namespace HomeAutomation.Tests.ClientModules
{
    /// <summary>
    /// The client's services as the app's bootstrapper (009) registers them, for the view models under test: the event
    /// aggregator and a logger behind the service locator, and 012's session, server and device services connected to
    /// the server on 127.0.0.1. 012's ClockService needs a WPF Application: a set clock stands in.
    /// </summary>
    public sealed class ClientServices : IDisposable
    {
        public readonly TestClock Clock = new TestClock(DateTime.Now);
        public readonly SessionWrapperService Session;
        public readonly ServerWrapperService Server;
        public readonly DeviceWrapperService Devices;

        public ClientServices()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<ILoggerService>(new Logger());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            Session = new SessionWrapperService();
            Server = new ServerWrapperService(Session, Clock);
            // Built without its constructor: the cache it takes (009's CachingService) names WPF image types that Mono
            // cannot load; the steps here only look devices up, which fails without a house configuration and is logged.
            Devices = (DeviceWrapperService)FormatterServices.GetUninitializedObject(typeof(DeviceWrapperService));
        }

        /// <summary>Connects as the connector screen does (042: address and port 4505).</summary>
        public void Connect()
        {
            Assert.True(Session.Start("127.0.0.1", 4505));
        }

        public void Dispose()
        {
            Session.Stop();
        }

        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
        }

        private sealed class Logger : ILoggerService
        {
            private static readonly ILog s_Log = LogManager.GetLogger(typeof(ClientServices));
            public void Log(string message, Category category, Priority priority) { s_Log.Info(message); }
            public void Debug(string message, LoggerType loggerType = LoggerType.Default) { s_Log.Debug(message); }
            public void Error(string message, LoggerType loggerType = LoggerType.Default) { s_Log.Error(message); }
            public void Error(string message, Exception exception, LoggerType loggerType = LoggerType.Default) { s_Log.Error(message, exception); }
            public void Info(string message, LoggerType loggerType = LoggerType.Default) { s_Log.Info(message); }
            public void Warn(string message, LoggerType loggerType = LoggerType.Default) { s_Log.Warn(message); }
        }
    }

    /// <summary>A clock at a set time (012's ClockService runs on the WPF dispatcher).</summary>
    public sealed class TestClock : IClockService
    {
        public TestClock(DateTime now) { CurrentTime = now; }
        public DateTime CurrentTime { get; set; }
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
