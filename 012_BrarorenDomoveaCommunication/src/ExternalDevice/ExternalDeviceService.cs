using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Threading;

using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.ExternalDrive;
using Braroren.Domovea.Infrastructure.Interfaces;

using IO = System.IO;
using Threading = System.Threading;

namespace Braroren.Domovea.Communication.ExternalDevice
{
    /// <summary>
    /// External device detection service implementation
    /// </summary>
    public class ExternalDeviceService : BrarorenServiceBase, IExternalDeviceService
    {
        #region Constants

        /// <summary>
        /// Interval for checking USB key
        /// </summary>
        private const int DetectionUsbInterval = 1;

        #endregion

        #region Fields

        private readonly object m_DetectionLock = new object();

        private string m_ExternalDrivePath;

        private readonly DispatcherTimer m_DetectionTimer;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExternalDeviceService()
        {
            // Polls for a removable drive once a second on the UI dispatcher at idle priority.
            m_DetectionTimer = new DispatcherTimer(DispatcherPriority.SystemIdle, ThreadingHelper.Dispatcher) { Interval = TimeSpan.FromSeconds(DetectionUsbInterval) };
            m_DetectionTimer.Tick += OnDetectionTimerTick;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets if the external drive is plugged or not
        /// </summary>
        public bool IsExternalDrivePlugged
        {
            get
            {
                // An empty path, set when no drive is found, means unplugged.
                return !String.IsNullOrEmpty(m_ExternalDrivePath);
            }
        }

        /// <summary>
        /// Path to external drive
        /// </summary>
        public string ExternalDrivePath
        {
            get
            {
                return m_ExternalDrivePath;
            }
            private set
            {
                if (m_ExternalDrivePath == value)
                {
                    return;
                }
                m_ExternalDrivePath = value;
                RaisePropertyChanged(() => ExternalDrivePath);
                RaisePropertyChanged(() => IsExternalDrivePlugged);
            }
        }

        #endregion

        /// <summary>
        /// Detect external media, typically a USB key
        /// </summary>
        public string DetectExternalDrive()
        {
            // The lock keeps concurrent detections, from the timer and from direct calls, from
            // interleaving their updates of ExternalDrivePath.
            lock (m_DetectionLock)
            {
                // Takes the first ready removable drive only; with several keys the others are
                // ignored.
                var driveInfo = IO.DriveInfo.GetDrives().FirstOrDefault(drive => drive.IsReady && drive.DriveType == IO.DriveType.Removable);

                ExternalDrivePath = driveInfo == null ? String.Empty : driveInfo.RootDirectory.FullName;

                return ExternalDrivePath;
            }
        }

        /// <summary>
        /// Detect external media, typically a USB key
        /// Async version
        /// </summary>
        public void DetectExternalDriveAsync(Action<GenericAsyncServiceResult<string>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(DetectExternalDrive, callback, synchronizeToUiThread, AsyncTaskPriority.Immediate);
        }

        /// <summary>
        /// Start external drive detection
        /// </summary>
        public void Start()
        {
            m_DetectionTimer.Start();
        }

        /// <summary>
        /// Stop external drive detection
        /// </summary>
        public void Stop()
        {
            m_DetectionTimer.Stop();
        }

        #region Event handlers

        /// <summary>
        /// Called when the time to check if there is a USB key plug is over
        /// </summary>
        /// <param name="sender">Timer</param>
        /// <param name="eventArgs">Arguments unused</param>
        private void OnDetectionTimerTick(object sender, EventArgs eventArgs)
        {
            DetectExternalDriveAsync(result =>
            {
                // Published on every tick while a drive stays plugged, not only when it is first
                // inserted.
                if (!result.IsFaulted && !String.IsNullOrEmpty(result.Result))
                {
                    EventAggregator.GetEvent<ExternalDriveDetectedEvent>().Publish(result.Result);
                }
            });
        }

        #endregion
    }
}
