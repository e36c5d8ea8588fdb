/*
 * Runs a stored notification scenario on the running server and checks its effects. A camera
 * script serves snapshots, a local SmtpSink receives mail whose settings are written and read back
 * over the socket configuration host on port 4506, and an Ice client receives the pushed
 * notification. The constructor seeds a camera, a contact, the mail settings and one scenario for
 * every test. The last test builds further scenarios to check how message text with dollar signs
 * and braces comes out.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.SequenceEngine;
using HomeAutomation.Tests.Controllers;
using Xunit;
using EventingMode = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.EventingMode;

namespace HomeAutomation.Tests.Notifier
{
    /// <summary>
    /// A scenario's notification step run by the server (Core): mail to a contact through the SMTP sink (the mail settings
    /// set and read back as the configurator does, over the socket host), with the snapshot of the camera the step names
    /// (camera stand-in), and the notification pushed to an Ice client (025).
    /// </summary>
    [Collection("Server")]
    public class ScenarioNotificationTests : IDisposable
    {
        /// <summary>
        /// Started with port 0, the camera script chooses its own port and reports it through
        /// Ready, which the constructor reads.
        /// </summary>
        private readonly StandIn m_Camera = new StandIn("camera/camerasim.py", "--port 0 --user admin --password secret");
        private readonly SmtpSink m_Sink = new SmtpSink();
        /// <summary>
        /// The configurator client is created with the test object and disposed in Dispose; the
        /// Notifications property opens channels over it.
        /// </summary>
        private readonly SocketClient m_Configurator = new SocketClient("127.0.0.1", 4506);
        private readonly int m_ScenarioId;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own camera, contact,
        /// mail settings and scenario.
        /// </summary>
        public ScenarioNotificationTests()
        {
            var dal = DALAccessor.Instance.DataLayer;
            int port = new Uri(m_Camera.Ready.Substring("ready ".Length)).Port;
            // Putting the port in the URN gives each instance's camera a different URN in the
            // shared database.
            string urn = "urn:porch" + port;
            dal.AddCamera("Porch", "", "1", urn, "127.0.0.1", port, "admin", "secret", true, new List<int> { 1 }, "", "", "", "", "",
                false, false, false, 0, false, false, "", "", "http://127.0.0.1:" + port + "/image.jpg", "", 0, new List<CameraPresetBO>(),
                "", "IPCamera", false, Guid.Empty, "", 0, 0, 0, 0);
            ContactInfoBO contact = dal.AddContactInfo("", "Ann", "Owner", "", "owner@home.test", "", "", "", "", "");
            var mail = new XmlDocument();
            mail.LoadXml("<Notifier><MailFrom>box@home.test</MailFrom><Smtp>127.0.0.1</Smtp><Login /><Password /><Port>" + m_Sink.Port
                + "</Port><EncryptionProtocol>0</EncryptionProtocol></Notifier>");
            // Mail settings go through the configuration host, not the data layer, so the server
            // uses the settings a configurator would write.
            Assert.Equal(ErrorCode.OK, Notifications.SetMailConfiguration(mail).ErrorCode);
            // The scenario's one notification state asks for both mail and client push, names the
            // contact just added and the camera by URN, then ends.
            m_ScenarioId = dal.AddSequence("Door alert", "", "", true, true,
                "<Sequence id=\"wf1\"><ManualSequence><Start id=\"s1\" target=\"n1\" type=\"State\"/><State id=\"n1\"><Notification>"
                + "<Param name=\"Title\" expr=\"Door opened\"/><Param name=\"Message\" expr=\"The front door opened\"/>"
                + "<NotificationTypes><NotificationType>MAIL</NotificationType><NotificationType>EXDOMUSNOTIFIER</NotificationType></NotificationTypes>"
                + "<ContactsID><ContactID>" + contact.ID + "</ContactID></ContactsID><CamerasID><CameraID>" + urn + "</CameraID></CamerasID>"
                + "</Notification><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>",
                "", new List<int> { 1 }, SequenceMode.Manu, 0).ID;
        }

        /// <summary>
        /// Each read of this property opens a new channel on the same configurator connection.
        /// </summary>
        private INotificationServiceContract Notifications
        {
            get { return m_Configurator.CreateChannel<INotificationServiceContract>("HomeServerConfiguration/configurateur"); }
        }

        public void Dispose()
        {
            // The socket client is closed first, then the mail sink stops listening and the camera
            // is disposed.
            m_Configurator.Dispose();
            m_Sink.Dispose();
            m_Camera.Dispose();
        }

        /// <summary>
        /// Starts the stored scenario directly through the sequence engine found in Core by its
        /// engine id.
        /// </summary>
        private void RunScenario()
        {
            ((SequenceEngine)Braroren.Open.Server.Core.Core.Instance[SequenceEngine.ENGINEID]).ChangeSequenceStatus(m_ScenarioId, SequenceStatus.SEQUENCE_START);
        }

        [Fact]
        public void TheStepMailsTheContactWithTheCameraSnapshotAttached()
        {
            // Reading the settings back first checks that the port set in the constructor was
            // stored.
            Assert.Equal(m_Sink.Port.ToString(), Notifications.GetMailConfiguration().MailConfig.SelectSingleNode("/Notifier/Port").InnerText);
            RunScenario();

            // Up to 30 seconds are allowed for the scenario to fetch the snapshot and send the
            // mail.
            Assert.True(m_Sink.Received.WaitOne(30000), "no mail reached the sink");
            Assert.Contains("Subject: Door opened", m_Sink.Mails[0]);
            // The mail text must contain an attachment named after the camera, "Porch" plus
            // ".jpg".
            Assert.Contains("Porch.jpg", m_Sink.Mails[0]);
            // The camera must also have logged a snapshot request for /image.jpg, the snapshot URL
            // given to AddCamera.
            Assert.NotNull(m_Camera.WaitFor("snapshot /image.jpg"));
        }

        [Fact]
        public void TheStepReachesAConnectedClient()
        {
            using (var client = new CommunicationManager())
            {
                ClientSession session = client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
                // The event is raised off the test thread, so notifications go through a
                // BlockingCollection that the test can wait on with a timeout.
                var received = new BlockingCollection<ExtendedNotificationData>();
                // The handler is attached before the scenario starts so an early notification is
                // not missed.
                session.AutomationServant.NotificationsRaised += (s, e) => e.Data.ForEach(received.Add);

                RunScenario();

                ExtendedNotificationData notification;
                Assert.True(received.TryTake(out notification, 30000), "no notification reached the client");
                Assert.Equal("Door opened", notification.Title);
                Assert.Equal("The front door opened", notification.Message);
            }
        }

        /// <summary>
        /// Builds a scenario that only pushes one client notification titled "Parcel". The message
        /// is placed in the expr attribute as given, and a new Guid in both the name and the
        /// sequence id keeps repeated calls from colliding.
        /// </summary>
        private int AddNotificationScenario(string message)
        {
            return DALAccessor.Instance.DataLayer.AddSequence("Message " + Guid.NewGuid(), "", "", true, true,
                "<Sequence id=\"wf" + Guid.NewGuid().ToString("N") + "\"><ManualSequence><Start id=\"s1\" target=\"n1\" type=\"State\"/><State id=\"n1\"><Notification>"
                + "<Param name=\"Title\" expr=\"Parcel\"/><Param name=\"Message\" expr=\"" + message + "\"/>"
                + "<NotificationTypes><NotificationType>EXDOMUSNOTIFIER</NotificationType></NotificationTypes>"
                + "</Notification><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>",
                "", new List<int> { 1 }, SequenceMode.Manu, 0).ID;
        }

        /// <summary>
        /// Opens a new client session, starts the given scenario and returns the message of the
        /// first notification received within 30 seconds, failing if none arrives.
        /// </summary>
        private string RunAndReceive(int scenarioId)
        {
            using (var client = new CommunicationManager())
            {
                ClientSession session = client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
                var received = new BlockingCollection<ExtendedNotificationData>();
                session.AutomationServant.NotificationsRaised += (s, e) => e.Data.ForEach(received.Add);

                ((SequenceEngine)Braroren.Open.Server.Core.Core.Instance[SequenceEngine.ENGINEID]).ChangeSequenceStatus(scenarioId, SequenceStatus.SEQUENCE_START);

                ExtendedNotificationData notification;
                Assert.True(received.TryTake(out notification, 30000), "no notification reached the client");
                return notification.Message;
            }
        }

        [Fact]
        public void AMessageWithALoneDollarSignOrWithBracesAndAVariableIsSentAsWritten()
        {
            // A single dollar sign with no closing one is sent unchanged.
            Assert.Equal("The parcel costs 5$", RunAndReceive(AddNotificationScenario("The parcel costs 5$")));

            // Adds a sequence variable holding "3". Its Id is placed between dollar signs below so
            // it is replaced by the variable's value.
            SequenceDataBO data = DALAccessor.Instance.DataLayer.AddSequenceData(-1, "Parcels", false, "3", "3", "Int32", 0, 0);

            // For example "{box} holds $7$ parcels", with 7 as the variable's Id, comes out as
            // "{box} holds 3 parcels": the variable is filled in and the braces are kept as
            // written.
            Assert.Equal("{box} holds 3 parcels", RunAndReceive(AddNotificationScenario("{box} holds $" + data.Id + "$ parcels")));
        }
    }
}
