/*
 * Tracks whether system power is on or off and raises StateChanged when it changes. The static
 * constructor reads the initial state once through GetSystemPowerState, then subscribes to
 * SystemListener's power-source notification. The flag is never re-read from the device after
 * that: each notification inverts it under a lock and passes the new state to subscribers. Reset
 * asks the native layer for the reset power state.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Provides access to the system power information.
    /// </summary>
    public static class PowerSource
    {
		#region Public events

		/// <summary>
		/// Raised when the state of system power is changed.
		/// </summary>
		public static event PowerEventHandler StateChanged;

		#endregion
		
		#region Constructors 

		/// <summary>
		/// Initializes the power source.
		/// </summary>
		static PowerSource()
		{
			StringBuilder state = new StringBuilder(1024);
			PowerStateFlags flags = 0;
			// The full builder capacity of 1024 is passed as the buffer length, and the power
			// state bits come back through flags.
			uint res = GetSystemPowerState(state, (uint)state.Capacity, ref flags);
			
			// power state successfully read
			if (res == 0)
			{
				// Off is recognised only when flags equals exactly POWER_STATE_OFF; any other
				// value, including OFF combined with other bits, counts as on.
				m_isOn = (flags != PowerStateFlags.POWER_STATE_OFF);
			}
			else
			{
				// default value
				m_isOn = true;
			}

			// This runs once, before any member of the class is first used, so no toggle can
			// happen before the initial read.
			SystemListener.SystemPowerSourceChanged += SystemListener_SystemPowerSourceChanged;
		}
		
		#endregion

		#region Public members

		/// <summary>
		/// Gets the current state of system power.
		/// </summary>
		public static PowerState State
		{
			get
			{
				if (m_isOn)
					return PowerState.On;
				return PowerState.Off;
			}
		}
	
		#endregion
		
		#region Private members
		
		private static object m_concurrencyLock = new object();
		
		private static void SystemListener_SystemPowerSourceChanged()
		{
			lock (m_concurrencyLock)
			{
	            m_isOn = !m_isOn;
	            
	            // Handlers run while the lock is held, so another notification cannot invert the
	            // flag until they return.
	            if (StateChanged !=null)
		            StateChanged(m_isOn?PowerState.On:PowerState.Off);
			}
		}
		
		private static bool m_isOn;

		#endregion
		
		#region Native methods

		/// <summary>
		/// https://msdn.microsoft.com/en-us/library/aa909816.aspx
		/// </summary>
		[DllImport("coredll", EntryPoint = "SetSystemPowerState")]
		[return: MarshalAs(UnmanagedType.U4)]
		private static extern uint SetSystemPowerState(
			string psState, 
			PowerStateFlags StateFlags, 
			uint Options);

		/// <summary>
		/// https://msdn.microsoft.com/en-us/library/aa909819.aspx
		/// </summary>
		[DllImport("coredll", EntryPoint = "GetSystemPowerState")]
		[return: MarshalAs(UnmanagedType.U4)]
		private static extern uint GetSystemPowerState(
			StringBuilder pBuffer, 
			uint Length, 
			ref PowerStateFlags pFlags);

		#endregion
		
		#region Enumerations
		
		enum PowerStateFlags : uint
		{
			POWER_STATE_ON = 0x00010000,
			POWER_STATE_OFF = 0x00020000,
			POWER_STATE_CRITICAL = 0x00040000,
			POWER_STATE_BOOT = 0x00080000,
			POWER_STATE_IDLE = 0x00100000,
			POWER_STATE_SUSPEND = 0x00200000,
			POWER_STATE_UNATTENDED = 0x00400000,
			POWER_STATE_RESET = 0x00800000,
			POWER_STATE_USERIDLE = 0x01000000,
			POWER_STATE_BACKLIGHTON = 0x02000000,
			POWER_STATE_PASSWORD = 0x10000000
		}

		#endregion
		
        /// <summary>
        /// Resets the device.
        /// </summary>
        public static void Reset()
            {
                SetSystemPowerState(null, PowerStateFlags.POWER_STATE_RESET, 0);
            }
    }
}
