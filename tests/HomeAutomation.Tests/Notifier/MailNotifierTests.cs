/*
 * Sends one notification through MailNotifierHandler to a local SmtpSink and checks the received
 * text for the subject and the recipient address. The handler is configured from a notifier row
 * whose XML names the sink's port.
 */
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Engine.NotifierEngine;
using Xunit;

namespace HomeAutomation.Tests.Notifier
{
    public class MailNotifierTests
    {
        /// <summary>
        /// Builds a notifier row of type "MAIL" whose XML settings point at loopback on the given
        /// port, with empty login and password and encryption protocol 0.
        /// </summary>
        static NotifierBO MailNotifierRow(int port)
        {
            var configuration = new XmlDocument();
            configuration.LoadXml("<Notifier><MailFrom>box@home.test</MailFrom><Smtp>127.0.0.1</Smtp><Login></Login>"
                + "<Password></Password><Port>" + port + "</Port><EncryptionProtocol>0</EncryptionProtocol></Notifier>");
            return new NotifierBO(1, "Mail", "", "MAIL", configuration);
        }

        [Fact]
        public void NotificationStepMailReachesTheSmtpSink()
        {
            using (var sink = new SmtpSink())
            {
                var handler = new MailNotifierHandler();
                // The callback passed as the second argument is given a lambda that does nothing,
                // so no message is acted on by the test.
                handler.Initialize(MailNotifierRow(sink.Port), message => { });
                var step = new NotificationActionMessage();
                step.NotificationTypes.Add("MAIL");
                step.Parameters["Title"] = "Door opened";
                step.Parameters["Message"] = "The front door opened";
                // The notification is built from a step whose types include "MAIL", the type of
                // the row the handler was given.
                var notification = new Notification(step);
                notification.ContactsBO.Add(new ContactInfoBO { EMail = "owner@home.test", FirstName = "Ann", LastName = "Owner" });

                handler.Notify(notification);

                // Sending happens off the test thread, so the test waits up to 20 seconds for the
                // sink to signal that a mail has arrived.
                Assert.True(sink.Received.WaitOne(20000));
                Assert.Contains("Subject: Door opened", sink.Mails[0]);
                Assert.Contains("owner@home.test", sink.Mails[0]);
                // The handler's thread is stopped inside the using block, before the sink stops
                // listening.
                handler.StopNotificationThread();
            }
        }
    }
}
