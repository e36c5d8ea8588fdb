// Stand-in for the EASendMail library (no registry serves it): the members the notifier engine (028)
// calls, handing the mail on to System.Net.Mail.
using System.Collections.Generic;
using System.IO;
using Net = System.Net;

namespace EASendMail
{
    public enum SmtpAuthType { AuthAuto }

    /// <summary>System.Net.Mail speaks plain SMTP or STARTTLS: every SSL kind becomes STARTTLS.</summary>
    public enum SmtpConnectType { ConnectNormal, ConnectSSLAuto, ConnectSTARTTLS, ConnectDirectSSL }

    public enum MailPriority { Normal, Low, High }

    public class MailAddress
    {
        public string Name { get; private set; }
        public string Address { get; private set; }

        public MailAddress(string address) : this(string.Empty, address) { }

        public MailAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        internal Net.Mail.MailAddress ToNet()
        {
            return new Net.Mail.MailAddress(Address, Name);
        }
    }

    public class SmtpServer
    {
        public string Server { get; private set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public SmtpAuthType AuthType { get; set; }
        public SmtpConnectType ConnectType { get; set; }

        public SmtpServer(string server)
        {
            Server = server;
            Port = 25;
        }
    }

    public class SmtpMail
    {
        readonly List<KeyValuePair<string, byte[]>> m_Attachments = new List<KeyValuePair<string, byte[]>>();

        public string Subject { get; set; }
        public string TextBody { get; set; }
        public MailAddress From { get; set; }
        public List<MailAddress> To { get; private set; }
        public MailPriority Priority { get; set; }

        /// <param name="licenseCode">The library's licence code; the stand-in needs none.</param>
        public SmtpMail(string licenseCode)
        {
            To = new List<MailAddress>();
        }

        public void AddAttachment(string fileName, byte[] content)
        {
            m_Attachments.Add(new KeyValuePair<string, byte[]>(fileName, content));
        }

        internal Net.Mail.MailMessage ToNet()
        {
            var message = new Net.Mail.MailMessage { Subject = Subject, Body = TextBody, From = From.ToNet() };
            To.ForEach(to => message.To.Add(to.ToNet()));
            message.Priority = Priority == MailPriority.High ? Net.Mail.MailPriority.High
                : Priority == MailPriority.Low ? Net.Mail.MailPriority.Low : Net.Mail.MailPriority.Normal;
            m_Attachments.ForEach(a => message.Attachments.Add(new Net.Mail.Attachment(new MemoryStream(a.Value), a.Key)));
            return message;
        }
    }

    public class SmtpClient
    {
        public void SendMail(SmtpServer server, SmtpMail mail)
        {
            using (var client = new Net.Mail.SmtpClient(server.Server, server.Port))
            using (var message = mail.ToNet())
            {
                // Only ConnectNormal leaves TLS off, and ConnectSSLAuto, ConnectSTARTTLS and
                // ConnectDirectSSL all set EnableSsl. EASendMail's ConnectDirectSSL opens an SSL
                // connection from the first byte, but System.Net.Mail.SmtpClient can only upgrade
                // a plain connection. A server that speaks only implicit SSL therefore cannot be
                // reached through this stub.
                client.EnableSsl = server.ConnectType != SmtpConnectType.ConnectNormal;
                if (!string.IsNullOrEmpty(server.User))
                {
                    client.Credentials = new Net.NetworkCredential(server.User, server.Password);
                }
                client.Send(message);
            }
        }
    }
}
