using System;
using System.Runtime.InteropServices;
using log4net;
using Microsoft.Win32;

namespace Braroren.Framework.System
{
	/// <summary>
	/// Static wrapper over the Windows CE clock, time zone and registry calls. Most failures are
	/// logged and turned into false or default values rather than thrown.
	/// </summary>
	public static class SystemClock
	{
		#region Fields

		/// <summary>
		/// Logger
		/// </summary>
		private static readonly ILog m_logger = LogManager.GetLogger( "Framework.System" );
        /// <summary>
        /// FILE_ANY_ACCESS
        /// </summary>
        private static readonly UInt32 FILE_ANY_ACCESS = 0;
        /// <summary>
        /// FILE_DEVICE_SERVICE
        /// </summary>
        private static readonly UInt32 FILE_DEVICE_SERVICE = 0x104;
        /// <summary>
        /// IOCTL_SERVICE_REFRESH = CTL_CODE(FILE_DEVICE_SERVICE, 3, METHOD_BUFFERED, FILE_ANY_ACCESS)
        /// </summary>
        private static readonly UInt32 IOCTL_SERVICE_REFRESH = CTL_CODE( FILE_DEVICE_SERVICE, 3, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS );

		#endregion

		#region Coredll - System.h - System time - SYSTEMTIME structure

		/// <summary>
		/// Layout must match the native SYSTEMTIME: eight 16-bit fields in exactly this order, 16
		/// bytes in all. Reordering or retyping a field shifts every later one as native code sees
		/// it, including inside TIME_ZONE_INFORMATION.
		/// </summary>
		[StructLayout( LayoutKind.Sequential )]
		private struct SYSTEMTIME
		{
			public UInt16 wYear;
			public UInt16 wMonth;
			public UInt16 wDayOfWeek;
			public UInt16 wDay;
			public UInt16 wHour;
			public UInt16 wMinute;
			public UInt16 wSecond;
			public UInt16 wMilliseconds;
		}

		#endregion

		#region Coredll - Timezone.h - Time zone methods

		/// <summary>
		/// TIME_ZONE_ID
		/// </summary>
		private enum TIME_ZONE_ID : uint
		{
			/// <summary>
			/// TIME_ZONE_ID_UNKNOWN
			/// </summary>
			TIME_ZONE_ID_UNKNOWN = 0,
			/// <summary>
			/// TIME_ZONE_ID_STANDARD
			/// </summary>
			TIME_ZONE_ID_STANDARD = 1,
			/// <summary>
			/// TIME_ZONE_ID_DAYLIGHT
			/// </summary>
			TIME_ZONE_ID_DAYLIGHT = 2
		}

		/// <summary>
		/// TIME_ZONE_INFORMATION
		/// </summary>
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
		private struct TIME_ZONE_INFORMATION
		{
			/// <summary>
			/// Minutes, with UTC = local time + Bias, so zones east of GMT are negative. GMT+01:00
			/// is -60 and GMT-05:00 is 300.
			/// </summary>
			public Int32 Bias;
			/// <summary>
			/// CHAR
			/// </summary>
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string StandardName;
			public SYSTEMTIME StandardDate;
			/// <summary>
			/// Added to Bias while standard time is in effect. DaylightBias is added during
			/// daylight time, for example -60 to move clocks one hour ahead.
			/// </summary>
			public Int32 StandardBias;
			/// <summary>
			/// CHAR
			/// </summary>
			[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
			public string DaylightName;
			public SYSTEMTIME DaylightDate;
			public Int32 DaylightBias;
		}

		#endregion

		#region Coredll - registry.h - Registry functions

		/// <summary>
		/// Values that designate predefined keys
		/// </summary>
		private enum HKEY : uint
		{
			/// <summary>
			/// HKEY_CLASSES_ROOT
			/// </summary>
			HKEY_CLASSES_ROOT = 0x80000000,
			/// <summary>
			/// HKEY_CURRENT_USER
			/// </summary>
			HKEY_CURRENT_USER = 0x80000001,
			/// <summary>
			/// HKEY_LOCAL_MACHINE
			/// </summary>
			HKEY_LOCAL_MACHINE = 0x80000002,
			/// <summary>
			/// HKEY_USERS
			/// </summary>
			HKEY_USERS = 0x80000003,
		}

		#endregion

		#region Kernel - fileapi.h - File operations

		/// <summary>
		/// CreationDisposition values
		/// </summary>
		[Flags]
		private enum CreationDisposition : uint
		{
			/// <summary>
			/// CREATE_NEW
			/// </summary>
			CREATE_NEW = 1,
			/// <summary>
			/// CREATE_ALWAYS
			/// </summary>
			CREATE_ALWAYS = 2,
			/// <summary>
			/// OPEN_EXISTING
			/// </summary>
			OPEN_EXISTING = 3,
			/// <summary>
			/// OPEN_ALWAYS
			/// </summary>
			OPEN_ALWAYS = 4,
			/// <summary>
			/// TRUNCATE_EXISTING
			/// </summary>
			TRUNCATE_EXISTING = 5,
			/// <summary>
			/// OPEN_FOR_LOADER
			/// </summary>
			OPEN_FOR_LOADER = 6,
		}

		/// <summary>
		/// Desired access values
		/// </summary>
		[Flags]
		private enum DesiredAccess : uint
		{
			/// <summary>
			/// GENERIC_READ
			/// </summary>
			GENERIC_READ = 0x80000000,
			/// <summary>
			/// GENERIC_WRITE
			/// </summary>
			GENERIC_WRITE = 0x40000000,
			/// <summary>
			/// GENERIC_EXECUTE
			/// </summary>
			GENERIC_EXECUTE = 0x20000000,
			/// <summary>
			/// GENERIC_ALL
			/// </summary>
			GENERIC_ALL = 0x10000000,
		}

		/// <summary>
		/// File attribute and flag values
		/// </summary>
		[Flags]
		private enum FileAttributesAndFlags : uint
		{
			/// <summary>
			/// No flag
			/// </summary>
			FILE_NO_FLAG = 0x00000000,
			/// <summary>
			/// FILE_ATTRIBUTE_READONLY
			/// </summary>
			FILE_ATTRIBUTE_READONLY = 0x00000001,
			/// <summary>
			/// FILE_ATTRIBUTE_HIDDEN
			/// </summary>
			FILE_ATTRIBUTE_HIDDEN = 0x00000002,
			/// <summary>
			/// FILE_ATTRIBUTE_SYSTEM
			/// </summary>
			FILE_ATTRIBUTE_SYSTEM = 0x00000004,
			/// <summary>
			/// FILE_ATTRIBUTE_DIRECTORY
			/// </summary>
			FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
			/// <summary>
			/// FILE_ATTRIBUTE_ARCHIVE
			/// </summary>
			FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
			/// <summary>
			/// FILE_ATTRIBUTE_INROM
			/// </summary>
			FILE_ATTRIBUTE_INROM = 0x00000040,
			/// <summary>
			/// FILE_ATTRIBUTE_NORMAL
			/// </summary>
			FILE_ATTRIBUTE_NORMAL = 0x00000080,
			/// <summary>
			/// FILE_ATTRIBUTE_TEMPORARY
			/// </summary>
			FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
			/// <summary>
			/// FILE_ATTRIBUTE_SPARSE_FILE
			/// </summary>
			FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
			/// <summary>
			/// FILE_ATTRIBUTE_REPARSE_POINT
			/// </summary>
			FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
			/// <summary>
			/// FILE_ATTRIBUTE_COMPRESSED
			/// </summary>
			FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
			/// <summary>
			/// FILE_ATTRIBUTE_OFFLINE
			/// </summary>
			FILE_ATTRIBUTE_OFFLINE = 0x00001000,
			/// <summary>
			/// FILE_ATTRIBUTE_ROMSTATICREF
			/// </summary>
			FILE_ATTRIBUTE_ROMSTATICREF = 0x00001000,
			/// <summary>
			/// FILE_ATTRIBUTE_NOT_CONTENT_INDEXED
			/// </summary>
			FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
			/// <summary>
			/// FILE_ATTRIBUTE_ROMMODULE
			/// </summary>
			FILE_ATTRIBUTE_ROMMODULE = 0x00002000,
			/// <summary>
			/// FILE_ATTRIBUTE_ENCRYPTED
			/// </summary>
			FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,
			/// <summary>
			/// FILE_FLAG_WRITE_THROUGH
			/// </summary>
			FILE_FLAG_WRITE_THROUGH = 0x80000000,
			/// <summary>
			/// FILE_FLAG_OVERLAPPED
			/// </summary>
			FILE_FLAG_OVERLAPPED = 0x40000000,
			/// <summary>
			/// FILE_FLAG_NO_BUFFERING
			/// </summary>
			FILE_FLAG_NO_BUFFERING = 0x20000000,
			/// <summary>
			/// FILE_FLAG_RANDOM_ACCESS
			/// </summary>
			FILE_FLAG_RANDOM_ACCESS = 0x10000000,
			/// <summary>
			/// FILE_FLAG_SEQUENTIAL_SCAN
			/// </summary>
			FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000,
			/// <summary>
			/// FILE_FLAG_DELETE_ON_CLOSE
			/// </summary>
			FILE_FLAG_DELETE_ON_CLOSE = 0x04000000,
			/// <summary>
			/// FILE_FLAG_BACKUP_SEMANTICS
			/// </summary>
			FILE_FLAG_BACKUP_SEMANTICS = 0x02000000,
			/// <summary>
			/// FILE_FLAG_POSIX_SEMANTICS
			/// </summary>
			FILE_FLAG_POSIX_SEMANTICS = 0x01000000,
		}

		/// <summary>
		/// ShareMode values
		/// </summary>
		[Flags]
		private enum ShareMode : uint
		{
			/// <summary>
			/// No sharing
			/// </summary>
			FILE_SHARE_NONE = 0,
			/// <summary>
			/// FILE_SHARE_READ
			/// </summary>
			FILE_SHARE_READ = 0x00000001,
			/// <summary>
			/// FILE_SHARE_WRITE
			/// </summary>
			FILE_SHARE_WRITE = 0x00000002,
			/// <summary>
			/// FILE_SHARE_DELETE
			/// </summary>
			FILE_SHARE_DELETE = 0x00000004,
		}

		#endregion

		#region Kernel - winioctl.h - I/O control codes

		/// <summary>Defines/type of parameter passing and security access for IOCTL calls</summary>
		private enum METHOD : uint
		{
			/// <summary>Use system buffers to pass data to driver.</summary>
			METHOD_BUFFERED = 0,
			/// <summary>Pass data by directly locking pages in memory</summary>
			METHOD_IN_DIRECT = 1,
			/// <summary>Pass data by directly locking pages in memory</summary>
			METHOD_OUT_DIRECT = 2,
			/// <summary>Do not validate parameters.</summary>
			METHOD_NEITHER = 3
		}

		/// <summary>
		/// Runs from a static field initializer. Initializers run in textual order, so
		/// FILE_DEVICE_SERVICE and FILE_ANY_ACCESS must stay declared above IOCTL_SERVICE_REFRESH;
		/// moved below it, they would still read 0 here.
		/// </summary>
		private static uint CTL_CODE( uint DeviceType, uint Function, METHOD Method, uint Access )
		{
			// Packs the device type into bits 16 and up, access into bits 14-15, function into
			// bits 2-13 and method into bits 0-1. For the refresh code, 0x104 << 16 = 0x01040000,
			// plus 3 << 2 = 0xC, gives 0x0104000C.
			return ( DeviceType << 16 ) | ( Access << 14 ) | ( Function << 2 ) | ( (uint)Method );
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Current system date time.
		/// </summary>
		public static DateTime CurrentSystemDateTime
		{
			get
			{
				SYSTEMTIME systemTime = new SYSTEMTIME();

				// GetLocalTime has no return value, so nothing here can detect a failed read.
				GetLocalTime( ref systemTime );

				if ( m_logger.IsDebugEnabled )
				{
					m_logger.Debug( "Current system date time: "
						+ systemTime.wYear.ToString( "0000" )
						+ "/"
						+ systemTime.wMonth.ToString( "00" )
						+ "/"
						+ systemTime.wDay.ToString( "00" )
						+ " "
						+ systemTime.wHour.ToString( "00" )
						+ ":"
						+ systemTime.wMinute.ToString( "00" )
						+ ":"
						+ systemTime.wSecond.ToString( "00" )
						+ "."
						+ systemTime.wMilliseconds.ToString( "000" ) );
				}

				// We ignore DayOfWeek - if we don't match it things would blow up
				return new DateTime( systemTime.wYear, systemTime.wMonth, systemTime.wDay, systemTime.wHour, systemTime.wMinute, systemTime.wSecond, systemTime.wMilliseconds, DateTimeKind.Local );
			}
			set
			{
				if ( m_logger.IsDebugEnabled )
				{
					m_logger.Debug( "Setting server time to " + value.ToLongDateString() );
				}

				SYSTEMTIME systemTime = new SYSTEMTIME();

				// value.Kind is not consulted. The fields are written as local wall-clock time, so
				// a UTC value is applied unconverted.
				systemTime.wYear = (UInt16)value.Year;
				systemTime.wMonth = (UInt16)value.Month;
				systemTime.wDay = (UInt16)value.Day;
				// DayOfWeek counts Sunday as 0 through Saturday as 6, the same numbering
				// wDayOfWeek uses, so a plain cast is enough.
				systemTime.wDayOfWeek = (UInt16)value.DayOfWeek;
				systemTime.wHour = (UInt16)value.Hour;
				systemTime.wMinute = (UInt16)value.Minute;
				systemTime.wSecond = (UInt16)value.Second;
				systemTime.wMilliseconds = (UInt16)value.Millisecond;

				int result = SetLocalTime( ref systemTime );

				// A failed first call is only logged, and only at debug level; the second call
				// runs anyway. The setter never reports failure to the caller.
				if ( result == 0 )
				{
					// GetLastWin32Error is meaningful here because SetLocalTime is imported with
					// SetLastError=true.
					m_logger.Debug( "Unable to set server time. Error #" + Marshal.GetLastWin32Error() );
				}

				// This needs to be called twice because the first time it doesn't handle DST changes
				result = SetLocalTime( ref systemTime );

				if ( result == 0 )
				{
					m_logger.Debug( "Unable to set server time (second time). Error #" + Marshal.GetLastWin32Error() );
				}
			}
		}

		/// <summary>
		/// Whether automatic daylight saving time switch is enabled.
		/// </summary>
		public static bool AutoDaylightSavingTime
		{
			// CreateSubKey creates the Clock key if it is absent, so even a read can change the
			// registry. A missing AutoDST value, or one not stored as a DWORD, makes the (int)
			// cast throw; the exception is caught, so any unreadable state is reported as false.
			get
			{
				RegistryKey registryKey = null;

				try
				{
					registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey( "Software\\Microsoft\\Clock" );

					return (int)registryKey.GetValue( "AutoDST" ) == 1;
				}
				catch ( Exception ex )
				{
					m_logger.Error( "Unable to get state of automatic daylight saving time switch", ex );
					return false;
				}
				finally
				{
					if ( registryKey != null )
					{
						registryKey.Close();
					}
				}
			}
			// Writes AutoDST first, then asks the NTP0: service to refresh. The registry write is
			// not undone if the refresh fails.
			set
			{
				if ( m_logger.IsDebugEnabled )
				{
					m_logger.Debug( ( value ? "Enabling" : "Disabling" ) + " automatic daylight saving time switch" );
				}

				RegistryKey registryKey = null;
				IntPtr hNTP = IntPtr.Zero;
				
				try
				{
					registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey( "Software\\Microsoft\\Clock" );

					registryKey.SetValue( "AutoDST", ( value ? 1 : 0 ), RegistryValueKind.DWord );

					hNTP = CreateFile( "NTP0:", DesiredAccess.GENERIC_READ | DesiredAccess.GENERIC_WRITE, ShareMode.FILE_SHARE_NONE, IntPtr.Zero, CreationDisposition.OPEN_EXISTING, FileAttributesAndFlags.FILE_NO_FLAG, IntPtr.Zero );

					UInt32 bytesReturned;
					// The refresh request carries no input or output data, hence the null buffers
					// and zero sizes.
					int result = DeviceIoControl( hNTP, IOCTL_SERVICE_REFRESH, null, 0, null, 0, out bytesReturned, IntPtr.Zero );

					// A failed refresh is only logged. No exception reaches the caller, and
					// AutoDST stays written.
					if ( result == 0 )
					{
						m_logger.Error( "Unable to enable automatic daylight saving time switch. Error #" + Marshal.GetLastWin32Error() );
					}
				}
				catch ( Exception ex )
				{
					m_logger.Error( "Unable to enable automatic daylight saving time switch", ex );
					// Unlike the getter, failures here propagate after logging. The finally block
					// still releases the handle and the key.
					throw;
				}
				finally
				{
					// The device handle is closed before the registry key. Both are released
					// whether or not the refresh succeeded.
					if ( hNTP != IntPtr.Zero )
					{
						CloseHandle( hNTP );
					}

					if ( registryKey != null )
					{
						registryKey.Close();
					}
				}
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Gets time zone information.
		/// </summary>
		/// <param name="standardName">standard date name</param>
		/// <param name="utcOffset">-840 (GMT+14:00) / 840 (GMT-14:00)</param>
		/// <param name="standardMonth">zero, or 1 (January) - 12 (December)</param>
		/// <param name="standardDayOfWeek">0 (Sunday) - 6 (Saturday)</param>
		/// <param name="standardDayInMonth">1 (1st week where the day is in the month) - 5</param>
		/// <param name="standardTimeOfDay">time of day</param>
		/// <param name="standardLocalOffset">-180 (-3hr) - 180 (+3hr)</param>
		/// <param name="daylightMonth">zero, or 1 (January) - 12 (December)</param>
		/// <param name="daylightDayOfWeek">0 (Sunday) - 6 (Saturday)</param>
		/// <param name="daylightDayInMonth">1 (1st week where the day is in the month) - 5</param>
		/// <param name="daylightTimeOfDay">time of day</param>
		/// <param name="daylightLocalOffset">-180 (-3hr) - 180 (+3hr)</param>
		public static bool GetTimeZoneInformation( out string standardName, out int utcOffset, out UInt16 standardMonth, out UInt16 standardDayOfWeek, out UInt16 standardDayInMonth, out DateTime standardTimeOfDay, out int standardLocalOffset, out UInt16 daylightMonth, out UInt16 daylightDayOfWeek, out UInt16 daylightDayInMonth, out DateTime daylightTimeOfDay, out int daylightLocalOffset )
		{
			// Every output gets a defined default first, so a false return still leaves all out
			// parameters assigned.
			standardName = "";
			utcOffset = 0;
			standardMonth = 0;
			standardDayOfWeek = 0;
			standardDayInMonth = 0;
			standardTimeOfDay = new DateTime();
			standardLocalOffset = 0;
			daylightMonth = 0;
			daylightDayOfWeek = 0;
			daylightDayInMonth = 0;
			daylightTimeOfDay = new DateTime();
			daylightLocalOffset = 0;

			TIME_ZONE_INFORMATION timeZoneInformation = new TIME_ZONE_INFORMATION();

			if ( (uint)GetTimeZoneInformation( ref timeZoneInformation ) == 0xFFFFFFFF )
			{
				m_logger.Error( "Unable to get server time zone information. Error #" + Marshal.GetLastWin32Error() );
				return false;
			}

			// The raw Bias in minutes, with the same sign rule the setter uses: positive west of
			// GMT.
			utcOffset = timeZoneInformation.Bias;

			standardName = timeZoneInformation.StandardName;
			standardMonth = timeZoneInformation.StandardDate.wMonth;
			standardDayOfWeek = timeZoneInformation.StandardDate.wDayOfWeek;
			standardDayInMonth = timeZoneInformation.StandardDate.wDay;
			// Only hour and minute carry meaning. The date is 0001-01-01 and seconds are dropped,
			// matching what SetTimeZoneInformation writes.
			standardTimeOfDay = new DateTime( 1, 1, 1, timeZoneInformation.StandardDate.wHour, timeZoneInformation.StandardDate.wMinute, 0 );
			standardLocalOffset = timeZoneInformation.StandardBias;

			daylightMonth = timeZoneInformation.DaylightDate.wMonth;
			daylightDayOfWeek = timeZoneInformation.DaylightDate.wDayOfWeek;
			daylightDayInMonth = timeZoneInformation.DaylightDate.wDay;
			daylightTimeOfDay = new DateTime( 1, 1, 1, timeZoneInformation.DaylightDate.wHour, timeZoneInformation.DaylightDate.wMinute, 0 );
			daylightLocalOffset = timeZoneInformation.DaylightBias;

			return true;
		}

		/// <summary>
		/// Sets time zone information.
		/// </summary>
		/// <param name="standardName">standard date name</param>
		/// <param name="utcOffset">-840 (GMT+14:00) / 840 (GMT-14:00)</param>
		/// <param name="standardMonth">zero, or 1 (January) - 12 (December)</param>
		/// <param name="standardDayOfWeek">0 (Sunday) - 6 (Saturday)</param>
		/// <param name="standardDayInMonth">1 (1st week where the day is in the month) - 5</param>
		/// <param name="standardTimeOfDay">time of day</param>
		/// <param name="standardLocalOffset">-180 (-3hr) - 180 (+3hr)</param>
		/// <param name="daylightMonth">zero, or 1 (January) - 12 (December)</param>
		/// <param name="daylightDayOfWeek">0 (Sunday) - 6 (Saturday)</param>
		/// <param name="daylightDayInMonth">1 (1st week where the day is in the month) - 5</param>
		/// <param name="daylightTimeOfDay">time of day</param>
		/// <param name="daylightLocalOffset">-180 (-3hr) - 180 (+3hr)</param>
		public static bool SetTimeZoneInformation( string standardName, int utcOffset, UInt16 standardMonth, UInt16 standardDayOfWeek, UInt16 standardDayInMonth, DateTime standardTimeOfDay, int standardLocalOffset, UInt16 daylightMonth, UInt16 daylightDayOfWeek, UInt16 daylightDayInMonth, DateTime daylightTimeOfDay, int daylightLocalOffset )
		{
			if ( standardName == null )
			{
				throw new ArgumentNullException( "standardName", "Standard date name must not be null." );
			}

			// The limit mirrors the 32-character field the name is marshalled into.
			if ( standardName.Length > 32 )
			{
				throw new ArgumentOutOfRangeException( "standardName", "Standard date name must be smaller than 32 characters in length." );
			}

			// The range runs from GMT+14:00 (-840) to GMT-14:00 (840), in minutes.
			if ( utcOffset < -840 || utcOffset > 840 )
			{
				throw new ArgumentOutOfRangeException( "utcOffset", "UTC offset must be between -840 (GMT+14:00) and +840 (GMT-14:00)." );
			}

			// A zero standardMonth means the zone has no transition rules. In that case none of
			// the rule fields are checked, the daylight ones included, and they are passed on as
			// given.
			if ( standardMonth != 0 )
			{
				if ( standardMonth < 1 || standardMonth > 12 )
				{
					throw new ArgumentOutOfRangeException( "standardMonth", "Standard date month must be between 1 (January) and 12 (December)." );
				}

				if ( standardDayOfWeek < 0 || standardDayOfWeek > 6 )
				{
					throw new ArgumentOutOfRangeException( "standardDayOfWeek", "Standard date day of week must be between 0 (Sunday) and 6 (Saturday)." );
				}

				if ( standardDayInMonth < 1 || standardDayInMonth > 5 )
				{
					throw new ArgumentOutOfRangeException( "standardDayInMonth", "Standard date day in month must be between 1 (1st week where the day is in the month) and 5." );
				}

				if ( standardLocalOffset < -180 || standardLocalOffset > 180 )
				{
					throw new ArgumentOutOfRangeException( "standardLocalOffset", "Standard date local offset must be between -180 (-3hr) and 180 (+3hr)." );
				}

				if ( daylightMonth < 1 || daylightMonth > 12 )
				{
					throw new ArgumentOutOfRangeException( "daylightMonth", "Daylight date month must be between 1 (January) and 12 (December)." );
				}

				if ( daylightDayOfWeek < 0 || daylightDayOfWeek > 6 )
				{
					throw new ArgumentOutOfRangeException( "daylightDayOfWeek", "Daylight date day of week must be between 0 (Sunday) and 6 (Saturday)." );
				}

				if ( daylightDayInMonth < 1 || daylightDayInMonth > 5 )
				{
					throw new ArgumentOutOfRangeException( "daylightDayInMonth", "Daylight date day in month must be between 1 (1st week where the day is in the month) and 5." );
				}

				if ( daylightLocalOffset < -180 || daylightLocalOffset > 180 )
				{
					throw new ArgumentOutOfRangeException( "daylightLocalOffset", "Daylight date local offset must be between -180 (-3hr) and 180 (+3hr)." );
				}
			}

			if ( m_logger.IsDebugEnabled )
			{
				m_logger.Debug( "Setting server time zone information to " + standardName );
			}

			TIME_ZONE_INFORMATION timeZoneInformation = new TIME_ZONE_INFORMATION();

			timeZoneInformation.Bias = utcOffset;

			timeZoneInformation.StandardName = standardName;
			timeZoneInformation.StandardDate = new SYSTEMTIME();
			// A zero year selects the recurring form, where wDay is the occurrence of wDayOfWeek
			// within wMonth and 5 means the last one. Month 3, day of week 0, day 5 and hour 2
			// mean the last Sunday of March at 02:00.
			timeZoneInformation.StandardDate.wYear = 0;
			timeZoneInformation.StandardDate.wMonth = standardMonth;
			timeZoneInformation.StandardDate.wDayOfWeek = standardDayOfWeek;
			timeZoneInformation.StandardDate.wDay = standardDayInMonth;
			timeZoneInformation.StandardDate.wHour = (UInt16)standardTimeOfDay.Hour;
			timeZoneInformation.StandardDate.wMinute = (UInt16)standardTimeOfDay.Minute;
			// Only the hour and minute of the passed DateTime are used; its date and seconds are
			// ignored.
			timeZoneInformation.StandardDate.wSecond = 0;
			timeZoneInformation.StandardDate.wMilliseconds = 0;
			timeZoneInformation.StandardBias = standardLocalOffset;

			timeZoneInformation.DaylightName = standardName; // sorry, no daylight method for this!
			timeZoneInformation.DaylightDate = new SYSTEMTIME();
			timeZoneInformation.DaylightDate.wYear = 0;
			timeZoneInformation.DaylightDate.wMonth = daylightMonth;
			timeZoneInformation.DaylightDate.wDayOfWeek = daylightDayOfWeek;
			timeZoneInformation.DaylightDate.wDay = daylightDayInMonth;
			timeZoneInformation.DaylightDate.wHour = (UInt16)daylightTimeOfDay.Hour;
			timeZoneInformation.DaylightDate.wMinute = (UInt16)daylightTimeOfDay.Minute;
			timeZoneInformation.DaylightDate.wSecond = 0;
			timeZoneInformation.DaylightDate.wMilliseconds = 0;
			timeZoneInformation.DaylightBias = daylightLocalOffset;

			int result = SetTimeZoneInformation( ref timeZoneInformation );

			if ( result == 0 )
			{
				m_logger.Error( "Unable to set server time zone information. Error #" + Marshal.GetLastWin32Error() );
			}

			// Invalid arguments throw, but a failed native call returns false after logging.
			return result == 0 ? false : true;
		}

		/// <summary>
		/// Saves changes to registry.
		/// </summary>
		/// <returns>Success</returns>
		public static bool SaveChanges()
		{
			if ( m_logger.IsDebugEnabled )
			{
				m_logger.Debug( "Flushing registry to save registry changes of system clock" );
			}

			RegistryKey registryKey = null;

			try
			{
				// Same key the AutoDaylightSavingTime property uses; it is created if absent.
				registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey( "Software\\Microsoft\\Clock" );

				// Determine whether DST is enabled
				TIME_ZONE_INFORMATION timeZoneInformation = new TIME_ZONE_INFORMATION();

				// Writes 1 only when the current zone state is daylight time. Standard time,
				// unknown, or a failed call all write 0. The filled structure itself is not used.
				registryKey.SetValue( "HomeDST", ( GetTimeZoneInformation( ref timeZoneInformation ) == TIME_ZONE_ID.TIME_ZONE_ID_DAYLIGHT ? 1 : 0 ), RegistryValueKind.DWord );
				
				return true;
			}
			catch ( Exception ex )
			{
				m_logger.Error( "Unable to save system clock changes to registry", ex );
				return false;
			}
			finally
			{
				if ( registryKey != null )
				{
					registryKey.Close();
				}

				// Runs in finally, so HKEY_LOCAL_MACHINE is flushed even when the HomeDST write
				// failed, and only after the key is closed. Its result is ignored, so the return
				// value reflects only the HomeDST write.
				RegFlushKey( HKEY.HKEY_LOCAL_MACHINE );
			}
		}

		#endregion

		#region Coredll - System.h - System time

		[DllImport( "coredll.dll" )]
		private static extern void GetLocalTime( ref SYSTEMTIME lpSystemTime );

		[DllImport( "coredll.dll", SetLastError=true )]
		private static extern TIME_ZONE_ID GetTimeZoneInformation( ref TIME_ZONE_INFORMATION lpTimeZoneInformation );

		[DllImport( "coredll.dll" )]
		private static extern void SetDaylightTime( UInt32 dst );

		[DllImport( "coredll.dll", SetLastError=true )]
		private static extern int SetLocalTime( ref SYSTEMTIME lpSystemTime );

		[DllImport( "coredll.dll", SetLastError=true )]
		private static extern int SetTimeZoneInformation( ref TIME_ZONE_INFORMATION lpTimeZoneInformation ); 

		#endregion

		#region Coredll - registry.h - Registry functions

		[DllImport( "coredll.dll" )]
		private static extern int RegFlushKey( HKEY hKey );

		#endregion

		#region Kernel - handleapi.h - Handle operations

		[DllImport( "coredll.dll", SetLastError=true )]
		private static extern int CloseHandle( IntPtr hObject );

		#endregion

		#region Kernel - fileapi.h - File operations

		[DllImport( "coredll.dll", SetLastError=true )]
		private static extern IntPtr CreateFile( string lpFileName, DesiredAccess dwDesiredAccess, ShareMode dwShareMode, IntPtr lpSecurityAttributes, CreationDisposition dwCreationDisposition, FileAttributesAndFlags dwFlagsAndAttributes, IntPtr hTemplateFile );

		#endregion

		#region Kernel - ioapiset.h - I/O control functions

		/// <summary>
		/// Returns nonzero on success, which is why callers compare the result with 0.
		/// </summary>
		[DllImport( "coredll.dll", SetLastError=true )]
		private static extern int DeviceIoControl( IntPtr hDevice, UInt32 dwIoControlCode, byte[] lpInBuffer, UInt32 nInBufferSize, byte[] lpOutBuffer, UInt32 nOutBufferSize, out UInt32 lpBytesReturned, IntPtr lpOverlapped );

		#endregion
	}
}
