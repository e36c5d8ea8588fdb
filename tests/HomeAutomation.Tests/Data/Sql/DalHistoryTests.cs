/*
 * Tests the modification history: DALHistory records changed objects and returns those changed
 * after a time mark, once per object, and the home server host relays these lists in polls. The
 * second test gives a HomeServerHost, built without its constructor, a proxy server whose history
 * gains a change just after the first list is read. It then checks that the next poll, taking the
 * first reply's mark, still returns that change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALHistory;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Xunit;

namespace HomeAutomation.Tests.Data.Sql
{
    public class DalHistoryTests
    {
        [Fact]
        public void ModificationsAfterAMarkAreReturnedOncePerItem()
        {
            var history = new DALHistory();
            // The mark is taken before any change, and the sleep puts the following changes' times
            // after it.
            TimeSpan mark = history.GetCurrentTimeSpan();
            Thread.Sleep(5);
            history.AddObjectModification(ObjectType.Device, "urn:lamp");
            history.AddObjectModification(ObjectType.Device, "urn:lamp");
            history.AddObjectModification(ObjectType.Group, "3");
            // Changes without a type share one record, holding the last id.
            history.AddObjectModification(ObjectType.None, "a");
            history.AddObjectModification(ObjectType.None, "b");

            // The duplicate urn:lamp change comes back once, and the untyped a and b share one
            // entry holding b, so three entries come back.
            var changes = history.GetLastObjectModifications(mark);
            Assert.Equal(new[] { "urn:lamp", "3", "b" }, changes.Select(c => c.Id));

            // Filtering by ids keeps only group 3.
            var byIds = history.GetLastObjectModificationsByIds(mark, new Dictionary<ObjectType, List<string>> { { ObjectType.Group, new List<string> { "3" } } });
            Assert.Equal(ObjectType.Group, Assert.Single(byIds).ObjType);

            Thread.Sleep(5);
            // A mark taken a little after all the changes finds none.
            Assert.Empty(history.GetLastObjectModifications(history.GetCurrentTimeSpan()));
        }

        [Fact]
        public void AChangeMadeWhileTheHostReadsTheListComesWithTheNextPoll()
        {
            // Built without its constructor; m_device is then set by reflection to the proxy
            // below.
            var host = (HomeServerHost)FormatterServices.GetUninitializedObject(typeof(HomeServerHost));
            var device = new ChangingHistory();
            typeof(HomeServerHost).GetField("m_device", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(host, device.GetTransparentProxy());

            // The first poll starts from the current mark; the proxy adds group 4 only after
            // building this reply.
            var first = host.GetLastObjectModifications(host.GetCurrentObjectModificationTimeSpan().CurrentTimeSpan);
            // The second poll passes the mark the first reply carried, so group 4, added after
            // that list was read, must come back now.
            var second = host.GetLastObjectModifications(first.CurrentTimeSpan);

            Assert.Empty(first.ObjectModificationDataList);
            Assert.Equal("4", Assert.Single(second.ObjectModificationDataList).ObjID);
        }

        /// <summary>A home server whose history gets a change of group 4 just after its first list is read.</summary>
        private class ChangingHistory : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// A real history behind the proxy, so marks and changes behave as DALHistory's do.
            /// </summary>
            private readonly DALHistory m_History = new DALHistory();
            /// <summary>
            /// Set after the first list call, so group 4 is added only once.
            /// </summary>
            private bool m_Changed;

            public ChangingHistory() : base(typeof(IHomeServer)) { }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                // Lets the transparent proxy be cast to whatever type the host asks for.
                return true;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                // Every call other than GetLastObjectModifications is answered with the history's
                // current time span.
                object result = m_History.GetCurrentTimeSpan();
                if (call.MethodName == "GetLastObjectModifications")
                {
                    // Changes after the mark given as first argument, converted to the data
                    // contract the host receives.
                    result = m_History.GetLastObjectModifications((TimeSpan)call.InArgs[0]).ConvertAll(m => new ObjectModificationData(m.Id, m.ObjType));
                    // The sleep puts the added change's time after this reading.
                    Thread.Sleep(5);
                    if (!m_Changed)
                        m_History.AddObjectModification(ObjectType.Group, "4");
                    m_Changed = true;
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
