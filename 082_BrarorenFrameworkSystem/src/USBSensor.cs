using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using log4net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Delegate which handles the event when a specific USB state changes
    /// </summary>
    /// <param name="USBFolder">state folder</param>
    /// <param name="connected">Is USB available Or not?</param>
    public delegate void USBConnectionStateChangedCallback(string USBFolder, bool connected);

    /// <summary>
    /// This class allows to detect connection changes on specified USB ports using a polling thread 
    /// </summary>
    public class USBSensor
    {
        /// <summary>
        /// Log4net object for logging
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger("Framework.System");
        /// <summary>
        /// List of monitored USB root directories
        /// </summary>
        private Dictionary<string, bool> m_USBFolders;
        /// <summary>
        /// Handle of the polling thread
        /// </summary>
        private Thread m_ProbeThread;
        /// <summary>
        /// Autoreset event to allow to stop the polling thread before the end of the current sleeping period
        /// </summary>
        private AutoResetEvent m_ThreadSleeper;
        /// <summary>
        /// Polling sleeping interval
        /// </summary>
        private int m_PollingInterval;

        /// <summary>
        /// A flag to indicate whether the event have to be launch at the first scan
        /// </summary>
        private bool m_LaunchEventsOnStart;
        /// <summary>
        /// Flag indicating whether the event can be launch
        /// </summary>
        private bool m_LaunchEvents;

        /// <summary>
        /// Event to notify that a USB connexion state has changed
        /// </summary>
        public event USBConnectionStateChangedCallback USBConnectionStateChanged;

        /// <summary>
        /// Flag indicating that the polling thread must continue running
        /// </summary>
        bool m_Continue = true;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="pollingInterval">Polling interval in ms</param>
        /// <param name="usbFolders">List of monitored USB root directories</param>
        /// <param name="launchEventOnStart">Flag indicating whether the event have to be launch at the first scan</param>
        public USBSensor(int pollingInterval, List<string> usbFolders, bool launchEventOnStart)
        {
            // pollingInterval is handed directly to WaitOne as milliseconds, so it is also the
            // longest time Stop can take to be noticed by a sleeping poll thread.
            m_PollingInterval = pollingInterval;
            m_LaunchEventsOnStart = launchEventOnStart;
            m_USBFolders = new Dictionary<string, bool>();
            // Every folder starts as disconnected, so with launchEventOnStart set the first scan
            // reports each folder already present as newly connected.
            usbFolders.ForEach((usbFolder) =>
            {
                // Dictionary.Add throws on a duplicate folder, so a list with the same path twice
                // makes construction fail.
                m_USBFolders.Add(usbFolder, false);
            });
            m_ThreadSleeper = new AutoResetEvent(false);
        }

        /// <summary>
        /// Start the USB polling thread
        /// </summary>
        public void Start()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info("Start USB polling thread");
            m_Continue = true;
            // With no folders no thread is created, and Start never creates a second thread while
            // m_ProbeThread is still set.
            if (m_ProbeThread == null && m_USBFolders.Count > 0)
            {
                // This is reset on every start, so the first scan after each Start follows the
                // launchEventOnStart choice again.
                m_LaunchEvents = m_LaunchEventsOnStart;
                m_ProbeThread = new Thread(CheckUSBFolders);
                m_ProbeThread.Name = "USB polling thread";
                m_ProbeThread.IsBackground = true;
                m_ProbeThread.Start();
            }
        }

        /// <summary>
        /// Stop the USB polling thread
        /// </summary>
        public void Stop()
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info("Stop USB polling thread");
            if (m_ProbeThread != null)
            {
                // Setting the event wakes the thread from its wait at once instead of after the
                // rest of the polling interval.
                m_Continue = false;
                m_ThreadSleeper.Set();
                // Waiting for the old thread to exit keeps a later Start from running a second
                // thread beside it; the handle is then cleared so Start can create a new one.
                if (m_ProbeThread != Thread.CurrentThread)
                    m_ProbeThread.Join();
                m_ProbeThread = null;
            }
        }

        /// <summary>
        /// Main code for the probing thread
        /// </summary>
        void CheckUSBFolders()
        {
            try
            {
                do
                {
                    if (m_Logger.IsInfoEnabled)
                        m_Logger.Info("CheckUSBFolders");
                    // The keys are copied because the loop writes back into m_USBFolders, and
                    // changing a dictionary while enumerating its keys throws.
                    List<string> listeUSBFolders = new List<string>(m_USBFolders.Keys);
                    listeUSBFolders.ForEach((usbFolder) =>
                    {
                        bool exists = Directory.Exists(usbFolder);
                        if (m_Logger.IsInfoEnabled)
                            m_Logger.Info("Check for " + usbFolder + " exists=" + exists);
                        // An event is raised only on a change, so a folder that stays present or
                        // stays absent raises nothing after the first scan.
                        if (m_USBFolders[usbFolder] != exists)
                        {
                            m_USBFolders[usbFolder] = exists;
                            if (m_LaunchEvents)
                                FireUSBConnectionStateChangedEvent(usbFolder, exists);
                        }
                    });
                    // From the second scan on, changes are always reported, whatever
                    // launchEventOnStart said.
                    m_LaunchEvents = true;
                    // A wake from Stop ends this wait early; the loop then tests m_Continue and
                    // exits.
                    m_ThreadSleeper.WaitOne(m_PollingInterval, false);
                } while (m_Continue);
            }
            catch (Exception e)
            {
                // Any exception ends the polling thread for good; it is only logged, and Start
                // will not restart it while m_ProbeThread is still set.
                m_Logger.Error("An error occured into the USB polling thread", e);
            }
        }


        /// <summary>
        /// Fire the USB connection state event
        /// </summary>
        /// <param name="usbPath">USB root directory</param>
        /// <param name="connected">USB state</param>
        void FireUSBConnectionStateChangedEvent(string usbPath, bool connected)
        {
            if (m_Logger.IsInfoEnabled)
                m_Logger.Info("USB states changed " + usbPath + " : " + connected);
            // With no subscriber the change is still recorded in m_USBFolders but reported to
            // nobody.
            if (USBConnectionStateChanged != null)
                USBConnectionStateChanged(usbPath, connected);
        }
    }
}
