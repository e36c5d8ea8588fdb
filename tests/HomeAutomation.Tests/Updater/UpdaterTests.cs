/*
 * Drives the updater against an UpdateSite that serves packages and a manifest and runs whole
 * updates. The tests cover the version comparison, size and MD5 checks on downloads, rollback
 * after a failed install, the end callback when a step throws, and a compiled client using
 * Launcher under mono with an Xvfb display. Each test writes its packages and manifest first and
 * only then builds an UpdateManager or calls Run. Whether an install happened is judged by the
 * package's .log file in the download folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using System.Threading;
using Braroren.Framework.NetUtils.HTTPUtils;
using Braroren.Framework.Updater.SoftwareUpdater;
using Braroren.Open.Common.Update.UpdateLauncher;
using Xunit;

namespace HomeAutomation.Tests.Updater
{
    /// <summary>
    /// The updater's jobs through 083's UpdateManager as UpdaterForm drives it, and through 047's Launcher,
    /// against a loopback update server and the msiexec stand-in.
    /// </summary>
    public class UpdaterTests
    {
        [Theory]
        [InlineData("1.1.0.0", false)]
        [InlineData("1.0.0.0", true)]
        [InlineData("1.1.0.5", false)] // a newer hotfix than the served one is kept
        public void CheckForUpdate(string currentVersion, bool available)
        {
            using (var site = new UpdateSite())
            {
                site.AddMsi("Product.msi", UpdateSite.ProductId, 0);
                site.WriteManifest("1.1.0.0");
                var manager = new UpdateManager(site.Parameters(currentVersion));
                // The manifest is fetched, and must fetch without error, before GetUpdateInfo
                // compares versions.
                Assert.Equal(UpdateErrorType.NoError, manager.GetManifest().Result.ErrorType);
                Assert.Equal(available, manager.GetUpdateInfo().UpdateAvailable);
                // With nothing newer, a full run must stop with NoUpdateAvailable rather than
                // download or install.
                if (!available)
                    Assert.Equal(UpdateErrorType.NoUpdateAvailable, site.Run(currentVersion).ErrorType);
            }
        }

        /// <summary>
        /// The first case overrides neither value and must succeed. The others give a wrong MD5 or
        /// a size of 2 and must be refused as corrupted.
        /// </summary>
        [Theory]
        [InlineData(null, null, UpdateErrorType.NoError)]
        [InlineData("00-11-22-33-44-55-66-77-88-99-aa-bb-cc-dd-ee-ff", null, UpdateErrorType.CorruptedProductError)]
        [InlineData(null, 2, UpdateErrorType.CorruptedProductError)]
        public void DownloadIsVerifiedBySizeAndMd5(string md5, int? size, UpdateErrorType expected)
        {
            using (var site = new UpdateSite())
            {
                site.AddMsi("Product.msi", UpdateSite.ProductId, 0, md5, size);
                site.WriteManifest("1.1.0.0");
                UpdateStepResult result = site.Run("1.0.0.0");
                Assert.Equal(expected, result.ErrorType);
                // a verified package stays downloaded and gets installed; a corrupted one is neither
                Assert.Equal(expected == UpdateErrorType.NoError, File.Exists(Path.Combine(site.Download, "Product.msi")));
                Assert.Equal(expected == UpdateErrorType.NoError, File.Exists(Path.Combine(site.Download, "Product.log")));
            }
        }

        [Fact]
        public void ADownloaderCanceledOnceFetchesTheNextFileWhole()
        {
            using (var site = new UpdateSite())
            {
                // 10000 zero bytes, so the check below can compare the exact length.
                File.WriteAllBytes(Path.Combine(site.Served, "Product.msi"), new byte[10000]);
                var downloader = new FileDownloader();
                // Cancel comes before any download; the next DownloadFile must still return all
                // 10000 bytes, so the cancel does not carry into a later call.
                downloader.Cancel();
                MemoryStream file = downloader.DownloadFile(site.BaseUrl + "Product.msi", null, null, 10000);
                Assert.NotNull(file);
                Assert.Equal(10000, file.Length);
            }
        }

        [Fact]
        public void FailedInstallRollsBackWhatWasInstalled()
        {
            const string runtime = "0a0b0c0d-0000-4000-8000-000000000001";
            using (var site = new UpdateSite())
            {
                site.AddMsi("Runtime.msi", runtime, 0);
                // Runtime.msi is added with 0 and Product.msi with 1603, and the run must end in
                // InstallingError.
                site.AddMsi("Product.msi", UpdateSite.ProductId, 1603);
                site.WriteManifest("1.1.0.0");
                var steps = new List<ProgressStep>();
                UpdateStepResult result = site.Run("1.0.0.0", steps);

                Assert.Equal(UpdateErrorType.InstallingError, result.ErrorType);
                // The runtime's own log must show an uninstall by its braced product code, /x,
                // exiting 0, and its package must be gone from the download folder.
                Assert.Contains("/x {" + runtime + "}: exit 0", File.ReadAllText(Path.Combine(site.Download, runtime + ".log")));
                Assert.False(File.Exists(Path.Combine(site.Download, "Runtime.msi")));
                // progress only moves forward, as the form's step rows expect
                Assert.Equal(steps.OrderBy(s => s), steps);
            }
        }

        [Fact]
        public void UpdateWhoseStepThrowsEndsWithACallback()
        {
            using (var site = new UpdateSite())
            {
                site.AddMsi("Product.msi", UpdateSite.ProductId, 0);
                site.WriteManifest("1.1.0.0");
                // the device's version could not be read: the version check throws on the worker thread
                var manager = new UpdateManager(site.Parameters(null));
                var ended = new ManualResetEvent(false);
                // Either event releases the wait. After at most 60 seconds the test fails, and
                // Product.log must not exist, so nothing was installed.
                manager.UpdateCompleted += r => ended.Set();
                manager.UpdateCanceled += () => ended.Set();
                manager.Update();
                Assert.True(ended.WaitOne(60000), "the update neither completed nor was canceled");
                Assert.False(File.Exists(Path.Combine(site.Download, "Product.log")));
            }
        }

        [Fact]
        public void LauncherCopiesAndStartsTheUpdaterWhoseWindowInstallsUnderXvfb()
        {
            string built = AppDomain.CurrentDomain.BaseDirectory;
            // the launcher's braroren\domovea\Updater folder as MONO_IOMAP=all maps it
            string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "braroren", "domovea", Launcher.UPDATER_RELATIVE_DIRECTORY);
            using (var site = new UpdateSite())
            {
                site.AddMsi("Product.msi", UpdateSite.ProductId, 0);
                site.WriteManifest("1.1.0.0");
                // The launcher takes the updater from the Updater folder beside the program hosting it: a small client here.
                string client = Path.Combine(site.Root, "client");
                Directory.CreateDirectory(Path.Combine(client, Launcher.UPDATER_RELATIVE_DIRECTORY));
                // The updater and the assemblies it needs go both into the client folder and into
                // its Updater subfolder, which the launcher copies from.
                foreach (string file in Directory.GetFiles(built).Where(f => Regex.IsMatch(Path.GetFileName(f), @"^(UpdaterHMI\.exe|log4net\.dll|Newtonsoft\.Json\.dll|Braroren\..*\.dll|System\..*\.dll)$")))
                {
                    File.Copy(file, Path.Combine(client, Path.GetFileName(file)));
                    File.Copy(file, Path.Combine(client, Launcher.UPDATER_RELATIVE_DIRECTORY, Path.GetFileName(file)));
                }
                // The client references the assemblies that hold Launcher and UpdateManager, so
                // the compiled Main can call them.
                var options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", typeof(Launcher).Assembly.Location, typeof(UpdateManager).Assembly.Location }, Path.Combine(client, "Client.exe")) { GenerateExecutable = true };
                // Each parameter travels as one quoted "key|value" argument; the client splits on
                // '|' and rebuilds the dictionary from the first two parts.
                string args = string.Join(" ", site.Parameters("1.0.0.0").Select(p => "\"" + p.Key + "|" + p.Value + "\""));
                // The client returns 0 only if an update is available and the copy and the launch
                // both succeed; && skips the later steps after the first failure. Its Errors
                // collection must be empty.
                Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, @"using System.Linq; using Braroren.Open.Common.Update.UpdateLauncher;
                    static class Client { static int Main(string[] args) {
                        var launcher = new Launcher(args.Select(a => a.Split('|')).ToDictionary(a => a[0], a => a[1]));
                        return launcher.GetUpdateInfo().UpdateAvailable && launcher.CopyUpdater() && launcher.LaunchUpdater() ? 0 : 1; } }").Errors);

                // Set in this process, DISPLAY is inherited by the mono child, so the updater
                // window opens on the Xvfb display.
                Environment.SetEnvironmentVariable("DISPLAY", site.StartXvfb());
                // MONO_IOMAP goes to the child only. Standard error is redirected so a nonzero
                // exit code shows the client's error text.
                Process run = Process.Start(new ProcessStartInfo("mono", options.OutputAssembly + " " + args) { UseShellExecute = false, RedirectStandardError = true, EnvironmentVariables = { ["MONO_IOMAP"] = "all" } });
                Assert.True(run.WaitForExit(60000));
                Assert.True(run.ExitCode == 0, run.StandardError.ReadToEnd());
                Assert.True(File.Exists(Path.Combine(target, "UpdaterHMI.exe")));
                Assert.Contains("<Manifest", File.ReadAllText(Path.Combine(target, UpdateManager.CONFIG_FILE_NAME)));
                // the started updater's window runs the update to its end: the package gets installed
                string log = Path.Combine(site.Download, "Product.log");
                // Waits up to 600 × 100 ms, one minute, for the window to reach the install step.
                for (int i = 0; i < 600 && !File.Exists(log); i++) Thread.Sleep(100);
                Assert.Contains("exit 0", File.ReadAllText(log));
                Directory.Delete(target, true);
            }
        }
    }
}
