/*
 * Checks disconnection end to end. A Unity container holding a real event aggregator and two
 * recording proxies becomes the service locator. A session is started against the local test
 * server, and the application context is marked connected and then disconnected. The test then
 * reads back the connection-state events that were published, the single navigation request that
 * was recorded and the session being dropped in the background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using Braroren.Domovea.Communication.Application;
using Braroren.Domovea.Communication.Session;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;
using HomeAutomation.Tests.Server;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using Xunit;

namespace HomeAutomation.Tests.App
{
    /// <summary>
    /// 009's application context as the connector and the About page call it, with 012's session to Core.
    /// </summary>
    [Collection("Server")]
    public class ApplicationContextTests
    {
        /// <summary>Stands in for the app's logger and navigation (WPF): records the calls, answers defaults.</summary>
        private sealed class Recorder : RealProxy
        {
            public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();

            public Recorder(Type type) : base(type) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call);
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // Value-type results get their default and reference types and void get null, so a
                // bool method answers false and an int one 0. The recorder therefore never throws
                // back into the code under test.
                return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// xUnit hands in the collection's fixture, and taking it keeps the local server up for the
        /// session started below, although nothing is kept from it.
        /// </summary>
        public ApplicationContextTests(ServerFixture server)
        {
        }

        [Fact]
        public void DisconnectStopsTheSessionTellsListenersAndReturnsToServerSelection()
        {
            var navigation = new Recorder(typeof(INavigationService));
            var events = new EventAggregator();
            var container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(events);
            container.RegisterInstance((ILoggerService)new Recorder(typeof(ILoggerService)).GetTransparentProxy());
            container.RegisterInstance((INavigationService)navigation.GetTransparentProxy());
            // The locator provider is static, so every ServiceLocator lookup in the test run sees
            // this container until another test sets its own.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var states = new List<bool>();
            // Passing true keeps a strong reference to the states.Add delegate, so the
            // subscription is not lost to garbage collection before the events arrive.
            events.GetEvent<UserConnexionStateChangedEvent>().Subscribe(states.Add, true);

            var session = new SessionWrapperService();
            Assert.True(session.Start("127.0.0.1", 4505));
            var context = new ApplicationContextService(session);
            context.IsConnectionInProgress = true;
            context.RegisterConnected("127.0.0.1");
            Assert.True(context.IsConnected);
            Assert.False(context.IsConnectionInProgress);

            context.Disconnect(false, false);

            Assert.False(context.IsConnected);
            // One true comes from RegisterConnected and one false from Disconnect, in that order,
            // and each is published exactly once.
            Assert.Equal(new[] { true, false }, states);
            IMethodCallMessage request = navigation.Calls.Single(c => c.MethodName == "SendNavigationRequest");
            Assert.Equal("MainRegion", request.Args[0]);
            Assert.Equal("ServerSelectorView?autoconnectMode=False&needDelayedRetry=False&connexionMode=Domovea", ((Uri)request.Args[1]).OriginalString);
            // The session is released in the background, so this polls for up to 5000 ms instead
            // of asserting at once.
            Assert.True(SpinWait.SpinUntil(() => session.Session == null, 5000));
        }
    }
}
