using System;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using log4net;
using System.Xml;


namespace Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects
{
    /// <summary>
    /// Defines a Microsoft Windows Installer (MSI) package.
    /// </summary>
    public class MSI
    {
        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater.MSIManager");
        
        /// <summary>
        /// Started by name, so msiexec is looked up on the search path.
        /// </summary>
        private const string MSI_EXECUTABLE_PATH = "msiexec";
        /// <summary>
        /// {0} is the full local MSI path and {1} the log file. Both are quoted, so paths may
        /// contain spaces.
        /// </summary>
        private const string MSI_INSTALL_ARGS = "/i \"{0}\" /qn /L*V \"{1}\" REINSTALLMODE=amus";
        /// <summary>
        /// The doubled braces print literal ones: ProductId "X" gives "/x {X}", so ProductId must
        /// be stored without braces. The repair format below works the same way.
        /// </summary>
        private const string MSI_UNINSTALL_ARGS = "/x {{{0}}} /qn /L*V \"{1}\"";
        private const string MSI_REPAIR_ARGS = "/f {{{0}}} /qn /L*V \"{1}\"";

        /// <summary>
        /// Local path of the MSI
        /// </summary>
        [XmlAttribute("path")]
        public string Path
        {
            get;
            set;
        }

        /// <summary>
        /// ID of the repaired MSI
        /// </summary>
        [XmlAttribute("productId")]
        public string ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// Action to process with the MSI
        /// </summary>
        [XmlAttribute("action")]
        public MSIAction Action
        {
            get;
            set;
        }

        /// <summary>
        /// Compared case-insensitively with the hyphenated hex produced by BitConverter.ToString.
        /// </summary>
        [XmlElement("MD5")]
        public string MD5Value
        {
            get;
            set;
        }

        /// <summary>
        /// The exact expected length in bytes. Being an int, it cannot describe files above
        /// int.MaxValue bytes.
        /// </summary>
        [XmlElement("Size")]
        public int Size
        {
            get;
            set;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public MSI()
        {
        }

        /// <summary>
        /// Install logs are named after the MSI file: "setup.msi" gives "setup.log" in
        /// localTempPath. Uninstall and repair use ProductId + ".log". Any other action returns an
        /// empty string.
        /// </summary>
        private string GeneratePathForLogFile(string localTempPath)
        {
            string logPath = string.Empty;
            switch (Action)
            {
                case MSIAction.Install:
                    logPath = System.IO.Path.Combine(localTempPath, System.IO.Path.GetFileNameWithoutExtension(Path) + ".log");
                    break;
                case MSIAction.Uninstall:
                case MSIAction.Repair:
                    logPath = System.IO.Path.Combine(localTempPath, ProductId + ".log");
                    break;
            }

            return logPath;
        }

        /// <summary>
        /// Performs the defined action and returns the result value.
        /// </summary>
        /// <param name="localTempPath">Local path of the MSI (if it is already downloaded firstly).</param>
        /// <param name="waitingMSITimeout">Time out value used when a MSI is launched and can be terminated.</param>
        /// <returns></returns>
        /// <remarks>Can throw exceptions</remarks>
        public int PerformAction(string localTempPath, int waitingMSITimeout)
        {
            //default start info
            var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = MSI_EXECUTABLE_PATH
                }
            };

            
            // An action not listed here leaves Arguments empty, and msiexec still starts.
            switch (Action)
            {
                case MSIAction.Install:
                    string fullLocalTempPath = System.IO.Path.Combine(localTempPath, System.IO.Path.GetFileName(Path)); 
                    process.StartInfo.Arguments = string.Format(MSI_INSTALL_ARGS, fullLocalTempPath, GeneratePathForLogFile(localTempPath));
                                        
                    break;

                case MSIAction.Repair:
                    process.StartInfo.Arguments = string.Format(MSI_REPAIR_ARGS, ProductId, GeneratePathForLogFile(localTempPath));
                    break;

                case MSIAction.Uninstall:
                    process.StartInfo.Arguments = string.Format(MSI_UNINSTALL_ARGS, ProductId, GeneratePathForLogFile(localTempPath));
                    break;
            }

            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.DebugFormat("Running '{0}' with the following arguments: '{1}'", process.StartInfo.FileName, process.StartInfo.Arguments);
            }

            process.Start();

            // waitingMSITimeout is in milliseconds, and -1 waits indefinitely. On timeout this
            // returns -1 while the msiexec process keeps running.
            if (process.WaitForExit(waitingMSITimeout))
                return process.ExitCode;
            else
                return -1;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="original">Original MSI</param>
        public MSI(MSI original)
        {
            // Copies every serialized property. Rollback relies on this to change Action on a
            // copy.
            Path = original.Path;
            ProductId = original.ProductId;
            Action = original.Action;
            MD5Value = original.MD5Value;
            Size = original.Size;
        }
    }
}
