/*
 * Singleton wrapper over Win32 power and display calls. Shutdown and reboot go through
 * ExitWindowsEx after the shutdown privilege is enabled on the process token, and hibernate and
 * standby go through SetSuspendState. Display actions broadcast WM_SYSCOMMAND or inject a mouse
 * input, and the screen saver settings go through SystemParametersInfo. Init subscribes to
 * SystemEvents.PowerModeChanged and Dispose unsubscribes. In between, suspend and resume are
 * relayed first as PowerStateSuspending or PowerStateResuming and then as PowerOnChanged.
 * MonitorOnChanged comes only from this class's own display actions, not from an OS notification.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Braroren.Open.Client.SystemManagement.Common.Interop;
using log4net;
using Microsoft.Win32;

namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    /// <summary>
    /// Singleton energy manager: system power actions, display actions and screen saver settings
    /// </summary>
    public class EnergyManager : AManager
    {
        /// <summary>
        /// Logger for Client.SystemManagement.Common namespace
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Client.SystemManagement.Common");

        /// <summary>
        /// Id of the manager
        /// </summary>
        public const string MANAGER_ID = "Energy";

        /// <summary>
        /// SystemParametersInfo action codes, in get/set pairs for the timeout and the active flag.
        /// SPIF_SENDWININICHANGE makes a set broadcast the setting change to other windows.
        /// </summary>
        private const int SPI_GETSCREENSAVETIMEOUT = 14;
        private const int SPI_SETSCREENSAVETIMEOUT = 15;
        private const int SPI_GETSCREENSAVEACTIVE = 16;
        private const int SPI_SETSCREENSAVEACTIVE = 17;
        private const int SPIF_SENDWININICHANGE = 2;
        /// <summary>
        /// Values for ExitWindowsWithPrivilege: the token must be opened with both query and adjust
        /// rights before the shutdown privilege can be enabled.
        /// </summary>
        private const int SE_PRIVILEGE_ENABLED = 2;
        private const int TOKEN_QUERY = 0x8;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x20;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_SCREENSAVE = 0xF140;
        private const int SC_MONITORPOWER = 0xF170;
        /// <summary>
        /// HWND_BROADCAST sends the message to every top-level window. WM_SYSCOMMAND with these two
        /// commands starts the screen saver or sets monitor power.
        /// </summary>
        private const int HWND_BROADCAST = 0xFFFF;

        private static EnergyManager INSTANCE;

        /// <summary>
        /// Singleton static access
        /// </summary>
        public static EnergyManager Instance
        {
            // The instance is created on first access, but Init is not called here, so power
            // events arrive only after a caller runs Init.
            get { return INSTANCE ?? (INSTANCE = new EnergyManager()); }
        }

        public override string ManagerId
        {
            get { return MANAGER_ID; }
        }

        public event PowerOnChangedEventHandler PowerOnChanged;

        public event MonitorOnChangedEventHandler MonitorOnChanged;

        public event PowerStateSuspendingEventHandler PowerStateSuspending;

        public event PowerStateResumingEventHandler PowerStateResuming;

        public override void Init()
        {
            // Each call adds another handler, so two Init calls without a Dispose would raise
            // every power event twice.
            SystemEvents.PowerModeChanged += OnPowerModeChanged;
            base.Init();
        }

        public override void Dispose()
        {
            SystemEvents.PowerModeChanged -= OnPowerModeChanged;
            base.Dispose();
        }

        /// <summary>
        /// Shut down, restart, hibernate or suspend the system
        /// </summary>
        public void ExecuteSystemAction(ESystemActionTypes action)
        {
            // There is no default case: an action value not listed does nothing.
            switch (action)
            {
                case ESystemActionTypes.ActionShutdown:
                    ExitWindowsWithPrivilege(ExitWindows.ShutDown);
                    break;
                case ESystemActionTypes.ActionReboot:
                    ExitWindowsWithPrivilege(ExitWindows.Reboot);
                    break;
                case ESystemActionTypes.ActionHibernate:
                    // The first argument picks hibernate (true) or standby (false). Critical
                    // forcing and wake-event disabling are both left off.
                    SetSuspendState(true, false, false);
                    break;
                case ESystemActionTypes.ActionStandBy:
                    SetSuspendState(false, false, false);
                    break;
            }
        }

        /// <summary>
        /// Start the screen saver or turn the display on or off
        /// </summary>
        public void ExecuteDisplayAction(EDisplayActionTypes action)
        {
            switch (action)
            {
                case EDisplayActionTypes.ActionScreenSaverOn:
                    SendMessage(HWND_BROADCAST, WM_SYSCOMMAND, SC_SCREENSAVE, 0);
                    break;
                case EDisplayActionTypes.ActionDisplayOff:
                    // An lParam of 2 turns the monitor off. The event is raised right after the
                    // send, whatever the send returned.
                    SendMessage(HWND_BROADCAST, WM_SYSCOMMAND, SC_MONITORPOWER, 2);
                    RaiseMonitorOnChanged(false);
                    break;
                case EDisplayActionTypes.ActionDisplayOn:
                    // A tiny mouse move wakes the display up.
                    Input[] inputs = { new Input { Type = InputType.INPUT_MOUSE, U = new InputUnion { Mi = new MouseInput { X = 0, Y = 1, Flags = 1 } } } };
                    // Flags 1 is a relative mouse move, here one pixel down. The size argument
                    // must be the marshalled size of one Input for SendInput to accept the array.
                    SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(Input)));
                    RaiseMonitorOnChanged(true);
                    break;
            }
        }

        /// <summary>
        /// Is the screen saver active
        /// </summary>
        public static bool GetScreenSaverActive()
        {
            int active = 0;
            // The return value is ignored: if the call fails, active stays 0 and the method
            // reports false.
            SystemParametersInfo(SPI_GETSCREENSAVEACTIVE, 0, ref active, 0);
            return active != 0;
        }

        /// <summary>
        /// Activate or deactivate the screen saver
        /// </summary>
        public static void SetScreenSaverActive(bool active)
        {
            int unused = 0;
            // The new flag travels in the uiParam argument; the ref value is only a required
            // placeholder.
            SystemParametersInfo(SPI_SETSCREENSAVEACTIVE, active ? 1 : 0, ref unused, SPIF_SENDWININICHANGE);
        }

        /// <summary>
        /// Screen saver timeout in seconds
        /// </summary>
        public static int GetScreenSaverTimeout()
        {
            int seconds = 0;
            // On failure seconds stays 0, so a zero result can mean either no timeout or a failed
            // read.
            SystemParametersInfo(SPI_GETSCREENSAVETIMEOUT, 0, ref seconds, 0);
            return seconds;
        }

        /// <summary>
        /// Set the screen saver timeout in seconds
        /// </summary>
        public static void SetScreenSaverTimeout(int seconds)
        {
            int unused = 0;
            // The timeout, in seconds, is passed as uiParam; for example 600 sets ten minutes.
            SystemParametersInfo(SPI_SETSCREENSAVETIMEOUT, seconds, ref unused, SPIF_SENDWININICHANGE);
        }

        private void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // Only Suspend and Resume are handled; other power modes are ignored. In both branches
            // the suspending or resuming event fires before PowerOnChanged.
            if (e.Mode == PowerModes.Suspend)
            {
                if (PowerStateSuspending != null)
                {
                    PowerStateSuspending(this);
                }

                RaisePowerOnChanged(false);
            }
            else if (e.Mode == PowerModes.Resume)
            {
                if (PowerStateResuming != null)
                {
                    PowerStateResuming(this);
                }

                RaisePowerOnChanged(true);
            }
        }

        private void RaisePowerOnChanged(bool powerOn)
        {
            if (PowerOnChanged != null)
            {
                PowerOnChanged(this, new PowerOnChangedEventArgs(powerOn));
            }
        }

        private void RaiseMonitorOnChanged(bool monitorOn)
        {
            if (MonitorOnChanged != null)
            {
                MonitorOnChanged(this, new MonitorOnChangedEventArgs(monitorOn));
            }
        }

        private static void ExitWindowsWithPrivilege(ExitWindows flags)
        {
            IntPtr token;
            // One privilege entry (Count 1) marked enabled; LookupPrivilegeValue fills its Luid
            // before AdjustTokenPrivileges uses it.
            TokenPrivilegeLuid privilege = new TokenPrivilegeLuid { Count = 1, Attr = SE_PRIVILEGE_ENABLED };
            // The || chain short-circuits: the first step that returns false skips the rest, and
            // its last Win32 error code is logged.
            if (!OpenProcessToken(Process.GetCurrentProcess().Handle, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, out token)
                || !LookupPrivilegeValue(null, "SeShutdownPrivilege", ref privilege.Luid)
                || !AdjustTokenPrivileges(token, false, ref privilege, 0, IntPtr.Zero, IntPtr.Zero)
                || !ExitWindowsEx(flags, 0))
            {
                LOGGER.ErrorFormat("ExitWindows {0} failed: {1}", flags, Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// SetLastError = true on these imports lets Marshal.GetLastWin32Error return the failing
        /// call's error code.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SystemParametersInfo(int action, int param, ref int value, int winIni);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(int hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint count, Input[] inputs, int size);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(ExitWindows flags, uint reason);

        [DllImport("powrprof.dll", SetLastError = true)]
        private static extern bool SetSuspendState(bool hibernate, bool forceCritical, bool disableWakeEvent);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr process, int access, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string host, string name, ref long luid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr token, bool disableAll, ref TokenPrivilegeLuid newState, int length, IntPtr previous, IntPtr returnLength);
    }
}
