/*
 * Controls the hardware watchdog through the WDG1: device, which holds an 8-byte block with a
 * 32-bit period at offset 0 and a 32-bit enabled flag at offset 4. Enabled and Period each open
 * the device afresh for every access. Each setter reads the other field first, so the whole block
 * can be rewritten. ResetTimerNow signals a named kernel event, opened once and cached under a
 * lock, and ResetTimerPeriodically runs a background thread that calls it in a loop until
 * StopResetingTimer aborts it. Device failures surface as InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Offre la possibilité de paramétrer le chien de garde de la hagerbox.
    /// Suivant les boîtiers la période peut être paramétrée ou non.
    /// </summary>
    public static class Watchdog
    {
        //---------------------------------------
        static readonly ILog m_logger = LogManager.GetLogger("Framework.System");
        /// <summary>
        /// ResetTimerNow looks up this event with OpenEvent, which does not create it, so the event
        /// must already exist.
        /// </summary>
        static readonly string m_watchdogTimeTriggerEventName = "HBox/WatchDog";
        /// <summary>
        /// Cached event handle. IntPtr.Zero means it has not been opened yet, so a failed open is
        /// retried on the next call.
        /// </summary>
        static IntPtr m_timerTrigger = IntPtr.Zero;
        /// <summary>
        /// Serializes the lazy open and the signal, so two callers cannot both open the event.
        /// </summary>
        static object m_eventAccessLock = new object();
        /// <summary>
        /// The single periodic reset thread, or null when none runs.
        /// </summary>
        static Thread m_resetTimer = null;
        //---------------------------------------
        public static bool Enabled
        {
            get
            {
                FileStream f = null;
                try
                {
                    f = new FileStream("WDG1:", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    byte[] buffer = new byte[8];
                    f.Read(buffer, 0, buffer.Length);
                    // Returns true only when the flag at offset 4 equals exactly 1. Any other
                    // value reads as disabled.
                    return BitConverter.ToUInt32(buffer, 4) == 1;
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to get watchdog state (probably not an BrarorenBox)", e);
                }
                finally
                {
                    // f stays null if the open throws, so the close is skipped.
                    if (f != null)
                        f.Close();
                }
            }
            set
            {
                FileStream f = null; ;
                try
                {
                    byte[] buffer = new byte[8];
                    // Reading Period opens and closes the device before this write stream is
                    // opened. For example, with a period of 5000, setting true writes 5000
                    // followed by 1.
                    BitConverter.GetBytes(Watchdog.Period).CopyTo(buffer, 0);
                    BitConverter.GetBytes(value ? 1 : 0).CopyTo(buffer, 4);
                    f = new FileStream("WDG1:", FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                    f.Write(buffer, 0, buffer.Length);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to set watchdog state (probably not an BrarorenBox)", e);
                }
                finally
                {
                    if (f != null)
                        f.Close();
                }
            }
        }
        //---------------------------------------
        public static uint Period
        {
            get
            {
                FileStream f = null;
                try
                {
                    f = new FileStream("WDG1:", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // Only the first 4 bytes are read, since they hold the period.
                    byte[] buffer = new byte[4];
                    f.Read(buffer, 0, buffer.Length);
                    return BitConverter.ToUInt32(buffer, 0);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to get watchdog period (probably not an BrarorenBox)", e);
                }
                finally
                {
                    if (f != null)
                        f.Close();
                }
            }
            set
            {
                FileStream f = null; ;
                try
                {
                    byte[] buffer = new byte[8];
                    // The write must carry a full 8-byte block, so the current flag is read
                    // first and written back unchanged with the new period.
                    BitConverter.GetBytes(value).CopyTo(buffer, 0);
                    // If reading Enabled fails, its InvalidOperationException is wrapped again by
                    // the catch below.
                    BitConverter.GetBytes(Watchdog.Enabled ? 1 : 0).CopyTo(buffer, 4);
                    f = new FileStream("WDG1:", FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
                    f.Write(buffer, 0, buffer.Length);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to set watchdog period (probably not an BrarorenBox)", e);
                }
                finally
                {
                    if (f != null)
                        f.Close();
                }
            }
        }
        /// <summary>
        /// Trigger the event to reset the watchdog timer
        /// </summary>
        /// <returns></returns>
        public static bool ResetTimerNow()
        {
            bool result = false;
            lock (m_eventAccessLock)
            {
                // The event is opened on first use and the handle is reused afterwards.
                if (m_timerTrigger == IntPtr.Zero)
                    m_timerTrigger = Win32Event.OpenEvent(Win32Event.EVENT_ACCESS.EVENT_ALL_ACCESS, 0, m_watchdogTimeTriggerEventName);
                if (m_timerTrigger != IntPtr.Zero)
                {
                    // EventModify returns nonzero on success.
                    if (Win32Event.SetEvent(m_timerTrigger) != 0)
                    {
                        result = true;
                    }
                    else
                        m_logger.Error("Unable to set event to reset watchdog timer. System error #" + Marshal.GetLastWin32Error());
                }
                else
                    m_logger.Error("Unable to open event to reset watchdog timer. System error #" + Marshal.GetLastWin32Error());
            }
            // Returns false on either failure. The error is logged rather than thrown, so a caller
            // polling in a loop keeps trying.
            return result;
        }
        /// <summary>
        /// Trigger event to reset watchdog timer periodically
        /// </summary>
        /// <param name="period"></param>
        public static void ResetTimerPeriodically(UInt32 period)
        {
            // Only one periodic thread is kept, so any previous one is aborted before its
            // replacement starts.
            if (m_resetTimer != null)
            {
                m_resetTimer.Abort();
            }
            m_resetTimer = new Thread(
                () =>
                {
                    try
                    {
                        // period is in milliseconds. A period of 0 makes the loop signal the event
                        // with only a yield between signals.
                        int p = (int)period;
                        while (true)
                        {
                            // The result is ignored, so failures show only in the log and the loop
                            // keeps going.
                            ResetTimerNow();
                            Thread.Sleep(p);
                        }
                    }
                    catch (ThreadAbortException e)
                    {
                        // An abort from ResetTimerPeriodically or StopResetingTimer ends the loop
                        // here. After that, nothing in this class signals the event until a new
                        // thread is started.
                        m_logger.Info("Watchdog timer thread has been stopped (" + Thread.CurrentThread.Name + ")", e);
                        // Thread die, watchdog die too....
                    }
                }
                );
            // Highest priority keeps the signals on schedule under load. Background means the
            // thread does not keep the process alive.
            m_resetTimer.Priority = ThreadPriority.Highest;
            m_resetTimer.IsBackground = true;
            // The name records the period for logs and debugging.
            m_resetTimer.Name = "Reset watchdog timer every " + period + "ms";
            m_resetTimer.Start();
        }
        /// <summary>
        /// Aborts the periodic thread and clears the field, so a later ResetTimerPeriodically
        /// starts fresh. It does nothing when no thread runs.
        /// </summary>
        public static void StopResetingTimer()
        {
            if (m_resetTimer != null)
            {
                m_resetTimer.Abort();
                m_resetTimer = null;
            }
        }
    }
}
