/*
 * Sets up, once per test process, the portal that the server code talks to. The static field
 * starts a portal server on a free loopback port, puts an HTTPS front before it, and writes the
 * front's host:port into the WebPortalAddress registry value. The front answers each TLS request
 * by fetching the same path from the portal server over plain HTTP, then relays the status and
 * body. NewDataLayer gives a test its own database in a new temporary folder and installs it as
 * the server's data layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALSqlCE;
using Microsoft.Win32;
using PortalStandIn;

namespace HomeAutomation.Tests.Portal
{
    /// <summary>
    /// One portal stand-in for the test run; the WebPortalAddress registry value the code reads points at a
    /// TLS front for it (the address resolver reads it once per process).
    /// </summary>
    public static class PortalFixture
    {
        public static readonly PortalServer Server = Start();
        public static PortalTlsFront Front { get; private set; }

        private static PortalServer Start()
        {
            // Port 0 lets the system pick a free port, which is read back and released for the
            // portal server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            PortalServer server = new PortalServer(port);
            Front = new PortalTlsFront(server.Address);
            // Written after the front is already listening, so anything that reads the value can
            // connect at once.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\braroren\domovea", "WebPortalAddress", Front.Address, RegistryValueKind.String);
            return server;
        }

        /// <summary>A data layer on a new database built from the shipped scripts, set as the server's.</summary>
        public static DALSqlCE NewDataLayer()
        {
            // A unique folder for each call keeps the databases apart.
            string root = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            // The scripts are copied from the test output's Data folder, and File.Copy throws if
            // one of them is absent.
            foreach (string script in new[] { "DatabaseScripts.xml", "DatabaseScripts.xsd", "DatabaseCreationScripts.xml" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", script), Path.Combine(root, "Data", script));
            DALSqlCE dal = new DALSqlCE(root);
            dal.Configure(new Dictionary<string, string> { { "DataSource", root + "\\Data\\DataBase.sdf" }, { "Password", "pw" } });
            // From here on, server code that goes through DALAccessor works on this database.
            DALAccessor.Instance.DataLayer = dal;
            return dal;
        }
    }

    /// <summary>
    /// The portal's HTTPS side: a TLS listener on localhost whose certificate is made for the run and trusted
    /// in Mono's user store until the process ends. Each GET is answered with what the stand-in serves.
    /// </summary>
    public sealed class PortalTlsFront
    {
        /// <summary>
        /// Each front gets its own self-signed certificate, made when the front is built.
        /// </summary>
        private readonly X509Certificate2 m_Certificate = SelfSigned("localhost");
        private readonly string m_Portal;

        /// <summary>host:port of the listener, given as the portal address.</summary>
        public string Address { get; private set; }

        public PortalTlsFront(string portal)
        {
            m_Portal = portal;
            var anchor = new Mono.Security.X509.X509Certificate(m_Certificate.RawData);
            // Trusting the certificate in Mono's current-user root store lets clients accept the
            // front; both handlers below remove it again on unload or exit.
            Mono.Security.X509.X509StoreManager.NewCurrentUser.TrustedRoot.Import(anchor);
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Mono.Security.X509.X509StoreManager.NewCurrentUser.TrustedRoot.Remove(anchor);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Mono.Security.X509.X509StoreManager.NewCurrentUser.TrustedRoot.Remove(anchor);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The host is localhost so that it matches the name in the certificate.
            Address = "localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            // The thread is a background thread, so it does not keep the process alive; it serves
            // clients one at a time.
            new Thread(() => { while (true) Answer(listener.AcceptTcpClient()); }) { IsBackground = true, Name = "Portal TLS front" }.Start();
        }

        private void Answer(TcpClient client)
        {
            // Errors are only logged, so one bad client does not end the accept loop.
            try
            {
                using (client)
                using (SslStream tls = new SslStream(client.GetStream()))
                {
                    // No client certificate is asked for, only TLS 1.2 is allowed, and revocation
                    // is not checked.
                    tls.AuthenticateAsServer(m_Certificate, false, SslProtocols.Tls12, false);
                    StreamReader reader = new StreamReader(tls, Encoding.ASCII);
                    // The path is the second token of the request line, as in "GET /x HTTP/1.1".
                    string path = reader.ReadLine().Split(' ')[1];
                    // Headers are skipped up to the blank line; any request body is not read.
                    while (reader.ReadLine() != "") { }
                    int status = 200;
                    byte[] body;
                    // An error status from the portal is passed on unchanged; a failure without an
                    // HTTP response becomes 502 with an empty body.
                    try { body = new WebClient().DownloadData("http://" + m_Portal + path); }
                    catch (WebException e) { status = e.Response is HttpWebResponse response ? (int)response.StatusCode : 502; body = new byte[0]; }
                    // Content-Length is given and Connection is set to close, because the
                    // connection ends after this one response.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " Portal\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    tls.Write(head, 0, head.Length);
                    tls.Write(body, 0, body.Length);
                }
            }
            catch (Exception e) { Console.Error.WriteLine("Portal TLS front: " + e.Message); }
        }

        private static X509Certificate2 SelfSigned(string host)
        {
            RSA key = new RSACryptoServiceProvider(2048);
            // Issuer and subject are the same, so the certificate signs itself. It is valid from
            // one hour back, to allow for clock skew, until one day ahead.
            var builder = new Mono.Security.X509.X509CertificateBuilder(3)
            {
                SerialNumber = Guid.NewGuid().ToByteArray().Take(8).ToArray(),
                IssuerName = "CN=" + host,
                SubjectName = "CN=" + host,
                NotBefore = DateTime.UtcNow.AddHours(-1),
                NotAfter = DateTime.UtcNow.AddDays(1),
                SubjectPublicKey = key
            };
            // Host-name checks compare against the DNS name in the subject alternative name.
            builder.Extensions.Add(new Mono.Security.X509.Extensions.SubjectAltNameExtension(null, new[] { host }, null, null));
            var pfx = new Mono.Security.X509.PKCS12 { Password = "portal" };
            pfx.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(key)));
            pfx.AddPkcs8ShroudedKeyBag(key);
            // Packing the certificate and key into PKCS#12 yields an X509Certificate2 that carries
            // its private key, which AuthenticateAsServer needs.
            return new X509Certificate2(pfx.GetBytes(), "portal");
        }
    }
}
