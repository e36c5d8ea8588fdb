using System;
using System.IO;
using Xunit;

namespace HomeAutomation.Tests.Server
{
    /// <summary>
    /// The server as the service starts it: Core on a new database built from the shipped scripts in the tests'
    /// folder, with the test configuration (App.config: every address on loopback).
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            // The server's engines keep many pool threads busy; Mono grows the pool slowly.
            System.Threading.ThreadPool.SetMinThreads(64, 64);
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DataBase.sdf"));
            if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Backup")))
                Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Backup"), true);
            Braroren.Open.Server.Core.Core.Instance.Start();
        }

        public void Dispose()
        {
            Braroren.Open.Server.Core.Core.Instance.Stop();
        }
    }

    /// <summary>Tests that need the server run alone: the data layer is process-wide and the ports are fixed.</summary>
    [CollectionDefinition("Server", DisableParallelization = true)]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
