using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALSqlCE;
using Microsoft.Win32;
using PortalStandIn;

namespace HomeAutomation.Tests.Portal
{
    /// <summary>
    /// One portal stand-in for the test run; the WebPortalAddress registry value the code reads points at it
    /// (the address resolver reads it once per process).
    /// </summary>
    public static class PortalFixture
    {
        public static readonly PortalServer Server = Start();

        private static PortalServer Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            PortalServer server = new PortalServer(port);
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\braroren\domovea", "WebPortalAddress", server.Address, RegistryValueKind.String);
            return server;
        }

        /// <summary>A data layer on a new database built from the shipped scripts, set as the server's.</summary>
        public static DALSqlCE NewDataLayer()
        {
            string root = Path.Combine(Path.GetTempPath(), "portal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            foreach (string script in new[] { "DatabaseScripts.xml", "DatabaseScripts.xsd", "DatabaseCreationScripts.xml" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", script), Path.Combine(root, "Data", script));
            DALSqlCE dal = new DALSqlCE(root);
            dal.Configure(new Dictionary<string, string> { { "DataSource", root + "\\Data\\DataBase.sdf" }, { "Password", "pw" } });
            DALAccessor.Instance.DataLayer = dal;
            return dal;
        }
    }
}
