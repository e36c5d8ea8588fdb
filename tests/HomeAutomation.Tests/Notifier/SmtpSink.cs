/*
 * Listens on a loopback port chosen by the system and answers enough SMTP for a sender to deliver
 * mail. A background thread serves one connection at a time and stores the text of each DATA
 * section in Mails, then signals Received. Dispose stops the listener, which ends that thread.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HomeAutomation.Tests.Notifier
{
    /// <summary>
    /// Loopback SMTP sink for the tests: accepts mails and keeps their DATA text.
    /// </summary>
    public sealed class SmtpSink : System.IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Mails = new List<string>();
        /// <summary>
        /// An AutoResetEvent is set once per mail, and each successful WaitOne uses up one signal.
        /// </summary>
        public readonly AutoResetEvent Received = new AutoResetEvent(false);

        public SmtpSink()
        {
            m_Listener.Start();
            // A background thread does not keep the test process alive if the listener is never
            // stopped.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // Connections are handled one after another, so a second sender waits until
                    // the current one quits or disconnects.
                    using (TcpClient client = m_Listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        writer.WriteLine("220 sink");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // The first four characters, upper-cased, pick the reply. Lines
                            // shorter than four characters are compared as they are and get "250
                            // ok", and so does any other command, such as "EHLO host".
                            string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                            if (command == "DATA")
                            {
                                writer.WriteLine("354 go");
                                var data = new StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line);
                                lock (Mails) Mails.Add(data.ToString());
                                writer.WriteLine("250 queued");
                                // The event is set only after the mail is in Mails, so a test
                                // woken by it finds the mail stored.
                                Received.Set();
                            }
                            else if (command == "QUIT") { writer.WriteLine("221 bye"); break; }
                            else writer.WriteLine("250 ok");
                        }
                    }
                }
            }
            catch (SocketException) { }
            catch (System.ObjectDisposedException) { }
        }

        public void Dispose()
        {
            m_Listener.Stop();
        }
    }
}
