using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// Runs one of the Python stand-ins of stubs/ for a test class and collects the lines it prints.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process m_Process;
        private readonly List<string> m_Lines = new List<string>();

        public StandIn(string script, string arguments)
        {
            m_Process = new Process { StartInfo = new ProcessStartInfo("python3", "-u " + StubPath(script) + " " + arguments)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            } };
            m_Process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (m_Lines) { m_Lines.Add(e.Data); Monitor.PulseAll(m_Lines); } };
            m_Process.Start();
            m_Process.BeginOutputReadLine();
            Ready = WaitFor("ready ");
        }

        /// <summary>A file of the stubs/ folder, found upwards from the test's output folder.</summary>
        public static string StubPath(string name)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            return Path.Combine(root, "stubs", name);
        }

        /// <summary>The stand-in's "ready ..." line.</summary>
        public string Ready { get; private set; }

        /// <summary>Every line printed so far.</summary>
        public List<string> Lines { get { lock (m_Lines) return new List<string>(m_Lines); } }

        public TextWriter Input { get { return m_Process.StandardInput; } }

        /// <summary>The first printed line starting with the prefix, waited for up to 10 s; null if none came.</summary>
        public string WaitFor(string prefix)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            lock (m_Lines)
            {
                while (true)
                {
                    string line = m_Lines.Find(l => l.StartsWith(prefix));
                    if (line != null || DateTime.Now >= end)
                        return line;
                    Monitor.Wait(m_Lines, 100);
                }
            }
        }

        public void Dispose()
        {
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.Dispose();
        }
    }
}
