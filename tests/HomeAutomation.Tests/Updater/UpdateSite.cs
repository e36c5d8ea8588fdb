/*
 * Provides an HTTP update source for UpdateManager tests. A background thread serves files from a
 * temporary folder on a free loopback port. AddMsi and WriteManifest write the packages and the
 * manifest that lists them, and Parameters points UpdateManager at that URL and a local download
 * folder. The static constructor puts the msiexec stub folder first on PATH before any instance
 * exists. Run performs an update and blocks until it completes. Dispose stops the listener and any
 * Xvfb, then deletes the temporary tree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using Braroren.Framework.Updater.SoftwareUpdater;
using Xunit;

namespace HomeAutomation.Tests.Updater
{
    /// <summary>
    /// Test fixture: a loopback HTTP update server over a temporary folder (manifest.xml and stand-in .msi
    /// packages), a local download folder, and the msiexec stand-in of stubs/msiexec on PATH.
    /// </summary>
    public sealed class UpdateSite : IDisposable
    {
        /// <summary>
        /// Written into the manifest and passed as the product parameter, so both carry the same
        /// id.
        /// </summary>
        public const string ProductId = "6f1d2a3b-1c2d-4e5f-8a9b-0c1d2e3f4a5b";

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly List<string> m_Msis = new List<string>();
        /// <summary>
        /// Unique per instance, so sites in one run never share files.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
        public string Served => Path.Combine(Root, "srv");
        public string Download => Path.Combine(Root, "download");
        public string BaseUrl { get; }

        static UpdateSite()
        {
            // Walks up from the output folder to the first ancestor holding stubs/msiexec.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "msiexec"))) dir = Path.GetDirectoryName(dir);
            // Joined with ':', the Unix PATH separator. Prepending makes the stub win over any
            // real msiexec.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs", "msiexec") + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public UpdateSite()
        {
            Directory.CreateDirectory(Served);
            // Port 0 lets the OS pick a free port. The probe only learns the number and releases
            // it for HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            m_Listener.Prefixes.Add(BaseUrl);
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            // Close in Dispose makes GetContext throw, which ends the thread.
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_Listener.GetContext(); } catch (Exception) { return; }
                // The URL path maps to a file under Served; a missing file gives 404.
                string file = Path.Combine(Served, context.Request.Url.AbsolutePath.TrimStart('/'));
                if (File.Exists(file))
                {
                    byte[] body = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        /// <summary>Serves a stand-in package whose install gives <paramref name="exitCode"/>; md5/size override the manifest's.</summary>
        public void AddMsi(string name, string productCode, int exitCode, string md5 = null, int? size = null)
        {
            // The package body is the exit code in ASCII. For example, exit code 0 gives the
            // single byte '0', with size 1.
            byte[] content = System.Text.Encoding.ASCII.GetBytes(exitCode.ToString());
            File.WriteAllBytes(Path.Combine(Served, name), content);
            // By default the MD5 is BitConverter's dashed hex, lowercased. Passing md5 or size
            // lets a test list values that disagree with the served bytes.
            md5 = md5 ?? BitConverter.ToString(MD5.Create().ComputeHash(content)).ToLower();
            m_Msis.Add(string.Format("<MSI path=\"{0}\" productId=\"{1}\" action=\"install\"><MD5>{2}</MD5><Size>{3}</Size></MSI>",
                name, productCode, md5, size ?? content.Length));
        }

        /// <summary>
        /// Lists only the packages added so far, so call it after the last AddMsi.
        /// </summary>
        public void WriteManifest(string version)
        {
            File.WriteAllText(Path.Combine(Served, "manifest.xml"), "<Manifest id=\"test\"><Products><Product id=\"" + ProductId +
                "\" version=\"" + version + "\"><MSIs>" + string.Concat(m_Msis) + "</MSIs></Product></Products></Manifest>");
        }

        public Dictionary<string, string> Parameters(string currentVersion) => new Dictionary<string, string>
        {
            { UpdateManager.PARAMETER_MEDIATYPE, "HTTP" }, { UpdateManager.PARAMETER_BASE_TARGET_PATH, BaseUrl },
            { UpdateManager.PARAMETER_MANIFEST_PATH, "manifest.xml" }, { UpdateManager.PARAMETER_LOCAL_PATH, Download },
            { UpdateManager.PARAMETER_GET_FILE_TIMEOUT, "10000" }, { UpdateManager.PARAMETER_PRODUCT_ID, ProductId },
            { UpdateManager.PARAMETER_CURRENT_VERSION, currentVersion }, { UpdateManager.PARAMETER_CULTURE_INFO, "en" }
        };

        /// <summary>Runs an update as UpdaterForm does: Update(), then waits for UpdateCompleted; records the progress steps.</summary>
        public UpdateStepResult Run(string currentVersion, List<ProgressStep> steps = null)
        {
            var manager = new UpdateManager(Parameters(currentVersion));
            UpdateStepResult result = null;
            var done = new ManualResetEvent(false);
            // steps may be null; then the progress steps are not recorded.
            manager.ProgressChanged += (step, percent) => steps?.Add(step);
            manager.UpdateCompleted += r => { result = r; done.Set(); };
            manager.Update();
            // Waits up to 60 s; if UpdateCompleted never fires, the assert fails instead of
            // returning null.
            Assert.True(done.WaitOne(60000), "the update did not complete");
            return result;
        }

        /// <summary>Starts a private Xvfb and returns its DISPLAY value; the server ends with this site.</summary>
        public string StartXvfb()
        {
            m_Xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 800x600x24") { UseShellExecute = false, RedirectStandardOutput = true });
            // With -displayfd 1, Xvfb prints the display number it chose on stdout. ReadLine
            // blocks until it does.
            return ":" + m_Xvfb.StandardOutput.ReadLine().Trim();
        }
        private Process m_Xvfb;

        public void Dispose()
        {
            m_Listener.Close();
            // Killed and waited for before the folder is deleted, so the process is gone when
            // Dispose returns.
            if (m_Xvfb != null) { m_Xvfb.Kill(); m_Xvfb.WaitForExit(); }
            Directory.Delete(Root, true);
        }
    }
}
