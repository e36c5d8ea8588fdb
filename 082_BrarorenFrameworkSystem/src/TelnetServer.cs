using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using log4net;

namespace Braroren.Framework.System
{
	/// <summary>
	///   Provides control over the TELNET server.
	/// </summary>
	public static class TelnetServer
	{
		#region Logger

		/// <summary>
		///   Logger.
		/// </summary>
		private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");

		#endregion Logger

		#region Private static readonly fields

		/// <summary>
		///   Settings key name under the HKLM hive.
		/// </summary>
		private static readonly String m_telnetRegKey = @"Comm\TELNETD";
		
		/// <summary>
		///   FILE_ANY_ACCESS as defined in Kfuncs.h as (0).
		/// </summary>
		private static readonly UInt32 FILE_ANY_ACCESS = 0x0;

		/// <summary>
		///   FILE_DEVICE_SERVICE as defined in Servpriv.h.
		/// </summary>
		private static readonly UInt32 FILE_DEVICE_SERVICE = 0x104;

		/// <summary>
		///   IOCTL to Start the Telnet Daemon. From Servpriv.h.
		/// </summary>
		private static readonly UInt32 IOCTL_SERVICE_START = CTL_CODE(FILE_DEVICE_SERVICE, 1, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS);

		/// <summary>
		///   IOCTL to Stop the Telnet Daemon. From Servpriv.h.
		/// </summary>
		private static readonly UInt32 IOCTL_SERVICE_STOP = CTL_CODE(FILE_DEVICE_SERVICE, 2, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS);

		/// <summary>
		///   IOCTL to Refresh the Telnet Daemon. From Servpriv.h.
		/// </summary>
		private static readonly UInt32 IOCTL_SERVICE_REFRESH = CTL_CODE(FILE_DEVICE_SERVICE, 3, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS);

		/// <summary>
		///   IOCTL to Get the Telnet Daemon Status. From Servpriv.h.
		/// </summary>
		private static readonly UInt32 IOCTL_SERVICE_STATUS = CTL_CODE(FILE_DEVICE_SERVICE, 8, METHOD.METHOD_BUFFERED, FILE_ANY_ACCESS);
		
		#endregion Private static readonly fields

		#region Native methods

		/// <summary>
		///   Flushes the specified key. This function writes all the attributes of the specified open registry key to the registry.
		/// </summary>
		/// <param name="hKey">Handle open to registry key.</param>
		/// <returns>
		///   If the function succeeds, the return value is zero and the registry information is written to the hard disk.
		///   If the function fails, the return value indicates an error.
		/// </returns>
		[DllImport("coredll", EntryPoint = "RegFlushKey")]
		private static extern Int32 RegFlushKey(HKEY hKey);

		/// <summary>
		///   Creates or opens the specified file.
		/// </summary>
		/// <param name="lpFileName">Pointer to a null-terminated string that specifies the name of the file to create or open.</param>
		/// <param name="dwDesiredAccess">Requested access to the file.</param>
		/// <param name="dwShareMode">Set of bit flags that specifies how to share the file. If dwShareMode is zero, the file cannot be shared.</param>
		/// <param name="lpSecurityAttributes">Pointer to a SECURITY_ATTRIBUTES structure.</param>
		/// <param name="dwCreationDisposition">Additional options.</param>
		/// <param name="dwFlagsAndAttributes">File attributes for the file.</param>
		/// <param name="hTemplateFile">Must be zero.</param>
		/// <returns>
		///   If the function succeeds, the return value is an open handle to the specified file.
		///   on failure, the return value is zero. To get more specific information about the error, call the GetLastError function.
		/// </returns>
		/// <remarks>Based on KERNEL32.DLL\CreateFile</remarks>
		[DllImport("coredll", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern IntPtr CreateFile(
			String lpFileName,
			DesiredAccess dwDesiredAccess,
			ShareMode dwShareMode,
			IntPtr lpSecurityAttributes,
			CreationDisposition dwCreationDisposition,
			FileAttributesAndFlags dwFlagsAndAttributes,
			IntPtr hTemplateFile);

		/// <summary>
		///   Closes an open object handle.
		/// </summary>
		/// <param name="hObject">Handle to an open object.</param>
		/// <returns>
		///   If the function succeeds, the return value is nonzero.
		///   If the function fails, the return value is zero.
		///	  To get extended error information, call GetLastError
		/// </returns>
		[DllImport("coredll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern Int32 CloseHandle(IntPtr hObject);

		/// <summary>
		///   Sends a control code directly to a specified device driver, causing the corresponding device to perform the corresponding operation.
		/// </summary>
		/// <param name="hDevice">Handle to the device on which the operation is to be performed.</param>
		/// <param name="dwIoControlCode">The control code for the operation. This value identifies the specific operation to be performed and the type of device on which to perform it.</param>
		/// <param name="lpInBuffer">Pointer to the input buffer that contains the data required to perform the operation.</param>
		/// <param name="nInBufferSize">Size of the input buffer, in bytes.</param>
		/// <param name="lpOutBuffer">Pointer to the output buffer that is to receive the data returned by the operation.</param>
		/// <param name="nOutBufferSize">Size of the output buffer, in bytes.</param>
		/// <param name="lpBytesReturned">Pointer to a 32-bit variable that receives the size, in bytes, of the data stored into the output buffer.</param>
		/// <param name="lpOverlapped">Pointer to an OVERLAPPED structure.</param>
		/// <returns>
		///   If the operation completes successfully, the return value is nonzero.
		///   If the operation fails or is pending, the return value is zero.
		///   For extended error information, call GetLastError().
		/// </returns>
		[DllImport("coredll", EntryPoint = "DeviceIoControl", SetLastError = true)]
		private static extern Int32 DeviceIoControl(
			IntPtr hDevice,
			UInt32 dwIoControlCode,
			Byte[] lpInBuffer,
			UInt32 nInBufferSize,
			Byte[] lpOutBuffer,
			UInt32 nOutBufferSize,
			out UInt32 lpBytesReturned,
			IntPtr lpOverlapped);

		#endregion Native methods

		#region Private enums

		/// <summary>
		///   As defined in KFuncs.h and Winbase.h.
		/// </summary>
		private enum HKEY : uint
		{
			/// <summary>
			///   Classes hive.
			/// </summary>
			HKEY_CLASSES_ROOT = 0x80000000,

			/// <summary>
			///   Not supported.
			/// </summary>
			HKEY_CURRENT_USER = 0x80000001,

			/// <summary>
			///   Local machine hive.
			/// </summary>
			HKEY_LOCAL_MACHINE = 0x80000002,

			/// <summary>
			///   Users hive.
			/// </summary>
			HKEY_USERS = 0x80000003
		}

		/// <summary>
		///   As defined on File.h
		/// </summary>
		[Flags]
		private enum DesiredAccess : uint
		{
			/// <summary>
			///   Read.
			/// </summary>
			GENERIC_READ = 0x80000000,

			/// <summary>
			///   Write.
			/// </summary>
			GENERIC_WRITE = 0x40000000,

			/// <summary>
			///   Execute.
			/// </summary>
			GENERIC_EXECUTE = 0x20000000,

			/// <summary>
			///   All.
			/// </summary>
			GENERIC_ALL = 0x10000000
		}

		/// <summary>
		///   As defined in File.h
		/// </summary>
		[Flags]
		private enum ShareMode : uint
		{
			/// <summary>
			///   Other open operations can't open the object.
			///   Fails until closed.  This function is like open operations.
			/// </summary>
			FILE_SHARE_NONE = 0x00000000,

			/// <summary>
			///   Other open operations can open the object for reading.
			/// </summary>
			FILE_SHARE_READ = 0x00000001,

			/// <summary>
			///   Other open operations can open the object for writing.
			/// </summary>
			FILE_SHARE_WRITE = 0x00000002,

			/// <summary>
			///   Other open operations can open the object for deletion.
			/// </summary>
			FILE_SHARE_DELETE = 0x00000004
		}

		/// <summary>
		///   As defined in File.h.
		/// </summary>
		[Flags]
		private enum CreationDisposition : uint
		{
			/// <summary>
			///   Creates a new file.
			///   Fail if the specified file already exists.
			/// </summary>
			CREATE_NEW = 0x00000001,

			/// <summary>
			///   Creates a new file.
			///   If the specified file exists,
			///   The function overwrites the file.
			/// </summary>
			CREATE_ALWAYS = 0x00000002,

			/// <summary>
			///   Opens a file.
			///   The function fails if the specified file does not exist.
			/// </summary>
			OPEN_EXISTING = 0x00000003,

			/// <summary>
			///   Opens a file,
			///   If the specified file does not exist,
			///   the function creates the file.
			/// </summary>
			OPEN_ALWAYS = 0x00000004,

			/// <summary>
			///   Opens a file and truncates it so that its size is zero bytes.
			///   The calling process must open the file with at least GENERIC_WRITE access.
			///   The function fails if the specified file does not exist.
			/// </summary>
			TRUNCATE_EXISTING = 0x00000005,

			/// <summary>
			///   Opens a file for the kernel loader.
			///   The function fails if the specified file does not exist.
			/// </summary>
			OPEN_FOR_LOADER = 0x00000006
		}

		/// <summary>
		///   As defined in File.h
		/// </summary>
		[Flags]
		private enum FileAttributesAndFlags : uint
		{
			/// <summary>
			///   No flag.
			/// </summary>
			FILE_NO_FLAG = 0x00000000,

			/// <summary>
			///   The file is read only. Applications can read the file,
			///   but cannot write to it or delete it.
			/// </summary>
			FILE_ATTRIBUTE_READONLY = 0x00000001,

			/// <summary>
			///   The file is a hidden file that is not to be included in an
			///   ordinary directory listing.
			/// </summary>
			FILE_ATTRIBUTE_HIDDEN = 0x00000002,

			/// <summary>
			///   The file is system file. The file is part of the operating system or
			///   is used exclusively by it.
			/// </summary>
			FILE_ATTRIBUTE_SYSTEM = 0x00000004,

			/// <summary>
			///   Specifies the path refers to a directory.
			/// </summary>
			FILE_ATTRIBUTE_DIRECTORY = 0x00000010,

			/// <summary>
			///   The file is part archive. It can be used for backup and removal
			///   purposes or as a communication between backup and restore identifying files
			///   are changed since the last backup.
			/// </summary>
			FILE_ATTRIBUTE_ARCHIVE = 0x00000020,

			/// <summary>
			///   This is a special attribute used by the Windows CE Loader.
			///   It indicates that the file is stored in Read Only Memory (ROM) and should
			///   be treated as a read only file.
			///   This attribute is preserved by the CopyFile function and ignored by all other
			///   Windows CE file functions. Applications cannot set this flag.
			/// </summary>
			FILE_ATTRIBUTE_INROM = 0x00000040,

			/// <summary>
			///   The file does not have other attributes set. This attribute is
			///   valid only if used alone.
			/// </summary>
			FILE_ATTRIBUTE_NORMAL = 0x00000080,

			/// <summary>
			///   The file is being used for temporary storage.
			///   File systems attempt to keep all the data in memory for quicker access
			///   rather then flushing the data back to mass storage. Applications are responsible
			///   for data once the file is closed.
			///   Setting this attribute to non-temporary storage does not cause any data to be flushed.
			/// </summary>
			FILE_ATTRIBUTE_TEMPORARY = 0x00000100,

			/// <summary>
			///   Not supported on the Windows CE platform.
			/// </summary>
			FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,

			/// <summary>
			///   Not supported on the Windows CE platform.
			/// </summary>
			FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,

			/// <summary>
			///   Not supported on the Windows CE platform.
			/// </summary>
			FILE_ATTRIBUTE_COMPRESSED = 0x00000800,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_ATTRIBUTE_OFFLINE = 0x00001000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_ATTRIBUTE_ROMSTATICREF = 0x00001000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_ATTRIBUTE_ROMMODULE = 0x00002000,

			/// <summary>
			///   Not supported on the Windows CE platform.
			/// </summary>
			FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_FLAG_WRITE_THROUGH = 0x80000000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_FLAG_OVERLAPPED = 0x40000000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_FLAG_NO_BUFFERING = 0x20000000,

			/// <summary>
			///   Request file cache parameterization for optimizing performance of random access.
			///   (CreateFile call only)
			///   This flag is optional and currently does not change file system behavior, although
			///   this is expected to change in the future.
			/// </summary>
			FILE_FLAG_RANDOM_ACCESS = 0x10000000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000,

			/// <summary>
			///   Request the file system delete the file when all its HANDLEs are closed.
			///   (Used on files only.)
			/// </summary>
			FILE_FLAG_DELETE_ON_CLOSE = 0x04000000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_FLAG_BACKUP_SEMANTICS = 0x02000000,

			/// <summary>
			///   Not supported.
			/// </summary>
			FILE_FLAG_POSIX_SEMANTICS = 0x01000000
		}

		/// <summary>
		///   As defined in Kfuncs.h.
		/// </summary>
		private enum METHOD : uint
		{
			/// <summary>
			///   Buffered on Input and Output.
			/// </summary>
			METHOD_BUFFERED,

			/// <summary>
			///   Direct on Input.
			/// </summary>
			METHOD_IN_DIRECT,

			/// <summary>
			///   Direct on Output.
			/// </summary>
			METHOD_OUT_DIRECT,

			/// <summary>
			///   Neither on Input nor Output.
			/// </summary>
			METHOD_NEITHER
		}

		/// <summary>
		///   As defined in Servpriv.h.
		/// </summary>
		private enum SERVICE_STATE : uint
		{
			/// <summary>
			///   Stopped or not running.
			/// </summary>
			SERVICE_STATE_OFF = 0,

			/// <summary>
			///   Running.
			/// </summary>
			SERVICE_STATE_ON,

			/// <summary>
			///   Starting up.
			/// </summary>
			SERVICE_STATE_STARTING_UP,

			/// <summary>
			///   Shutting down.
			/// </summary>
			SERVICE_STATE_SHUTTING_DOWN,

			/// <summary>
			///   Unloading.
			/// </summary>
			SERVICE_STATE_UNLOADING,

			/// <summary>
			///   Uninitialized.
			/// </summary>
			SERVICE_STATE_UNINITIALIZED,

			/// <summary>
			///   Unknown state.
			/// </summary>
			SERVICE_STATE_UNKNOWN = 0xFFFFFFFF
		}

		#endregion Private enums

		#region Private static methods

		/// <summary>
		///   Builds a device API control code
		/// </summary>
		/// <param name="DeviceType">Device type</param>
		/// <param name="Function">Function</param>
		/// <param name="Method">Method</param>
		/// <param name="Access">Access</param>
		/// <remarks>
		///   As defined in Kfuncs.h.
		/// </remarks>
		private static UInt32 CTL_CODE(UInt32 DeviceType, UInt32 Function, METHOD Method, UInt32 Access)
		{
			// DeviceType takes bits 16 and up, Access bits 14-15, Function bits 2-13 and Method
			// bits 0-1. For FILE_DEVICE_SERVICE 0x104: start (1) gives 0x01040004, stop (2)
			// 0x01040008, refresh (3) 0x0104000C and status (8) 0x01040020.
			return (((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | ((UInt32) Method));
		}

		#endregion Private static methods

		#region Public properties

		/// <summary>
		///   Gets or sets the value indicating whether the telnet server is enabled.
		/// </summary>
		/// <value>
		///   <para><c>true</c>, to enable the Telnet daemon server.</para>
		///   <para><c>false</c>, to disable it.</para>
		/// </value>
		public static Boolean IsEnabled
		{
			// Reads the stored setting only; whether the service is actually running comes from
			// IsRunning.
			get
			{
				RegistryKey rk = null;
				try
				{
					// CreateSubKey creates Comm\TELNETD if it is missing, so even a read leaves
					// the key behind. An absent value reads as 1, enabled.
					rk = Registry.LocalMachine.CreateSubKey(m_telnetRegKey);
					// The value must be stored as a DWORD; any other type makes the cast throw,
					// which is logged and rethrown.
					return ((Int32) rk.GetValue("IsEnabled", 1) != 0);
				}
				catch (Exception e)
				{
					m_logger.Error("Unable to determine whether telnet server is enabled or not", e);
					// throw; keeps the original exception and stack, so callers still have to
					// handle it; the log line is only a record.
					throw;
				}
				finally
				{
					if (rk != null)
						rk.Close();
				}
			}
			// Only stores the flag. It neither starts nor stops the running service, which
			// IsRunning does.
			set
			{
				RegistryKey rk = null;
				try
				{
					rk = Registry.LocalMachine.CreateSubKey(m_telnetRegKey);
					// Stored as DWORD 1 or 0, the form the getter casts back to Int32.
					rk.SetValue("IsEnabled", value ? 1 : 0, RegistryValueKind.DWord);
				}
				catch (Exception e)
				{
					m_logger.Error("Unable to " + (value ? "enable" : "disable") + " telnet server", e);
					throw;
				}
				finally
				{
					if (rk != null)
						rk.Close();
				}
			}
		}

		/// <summary>
		///   Gets or sets the value indicating whether the telnet server is running.
		/// </summary>
		/// <value>
		///   <para><c>true</c>, to start the Telnet daemon server.</para>
		///   <para><c>false</c>, to stop it.</para>
		/// </value>
		public static Boolean IsRunning
		{
			// Asks the service itself through its device handle rather than reading the registry.
			get
			{
				IntPtr handle = IntPtr.Zero;
				try
				{
					// Opened for reading with no sharing. The handle is closed in finally whenever
					// it is non-zero.
					handle = CreateFile("TEL0:", DesiredAccess.GENERIC_READ, ShareMode.FILE_SHARE_NONE, IntPtr.Zero, CreationDisposition.OPEN_EXISTING, FileAttributesAndFlags.FILE_NO_FLAG, IntPtr.Zero);

					// SERVICE_STATE is backed by uint, so the buffer is 4 bytes, holding one state
					// value.
					Byte[] data = new Byte[sizeof(UInt32)];
					UInt32 numBytes;
					// True only when the call succeeds and the state is SERVICE_STATE_ON. Starting
					// up, shutting down and every other state read as false.
					return (DeviceIoControl(handle, IOCTL_SERVICE_STATUS, null, 0, data, (UInt32) data.Length, out numBytes, IntPtr.Zero) != 0
					        && BitConverter.ToUInt32(data, 0) == (UInt32) SERVICE_STATE.SERVICE_STATE_ON);
				}
				catch (Exception e)
				{
					m_logger.Error("Unable to determine whether telnet server service is running", e);
					throw;
				}
				finally
				{
					if (handle != IntPtr.Zero)
						CloseHandle(handle);
				}
			}
			// Starting or stopping changes only the running service; IsEnabled is left as it is.
			set
			{
				IntPtr handle = IntPtr.Zero;
				try
				{
					handle = CreateFile("TEL0:", DesiredAccess.GENERIC_WRITE, ShareMode.FILE_SHARE_NONE, IntPtr.Zero, CreationDisposition.OPEN_EXISTING, FileAttributesAndFlags.FILE_NO_FLAG, IntPtr.Zero);
					if (handle == IntPtr.Zero || handle == new IntPtr(-1))
						throw new InvalidOperationException("Unable to open TEL0:, error " + Marshal.GetLastWin32Error());

					UInt32 numBytes;
					// true sends IOCTL_SERVICE_START and false sends IOCTL_SERVICE_STOP; neither
					// needs an input or output buffer.
					if (DeviceIoControl(handle, (value ? IOCTL_SERVICE_START : IOCTL_SERVICE_STOP), null, 0, null, 0, out numBytes, IntPtr.Zero) == 0)
						throw new InvalidOperationException("Telnet service request failed, error " + Marshal.GetLastWin32Error());
				}
				catch (Exception e)
				{
					m_logger.Error("Unable to " + (value ? "start" : "stop") + " telnet server service", e);
					throw;
				}
				finally
				{
					if (handle != IntPtr.Zero)
						CloseHandle(handle);
				}
			}
		}

		/// <summary>
		///   Gets or sets the value indicating whether the telnet server uses authentication.
		/// </summary>
		/// <value>
		///   <para><c>true</c>, telnet uses authentication.</para>
		///   <para><c>false</c>, telnet does not use authentication.</para>
		/// </value>
		public static Boolean UseAuthentication
		{
			// Same storage rules as IsEnabled: the key is created if missing, and an absent value
			// reads as 1, using authentication.
			get
			{
				RegistryKey rk = null;
				try
				{
					rk = Registry.LocalMachine.CreateSubKey(m_telnetRegKey);
					return ((Int32) rk.GetValue("UseAuthentication", 1) != 0);
				}
				catch (Exception e)
				{
					m_logger.Error("Unable to determine whether telnet server use authentication or not", e);
					throw;
				}
				finally
				{
					if (rk != null)
						rk.Close();
				}
			}
			set
			{
				RegistryKey rk = null;
				try
				{
					rk = Registry.LocalMachine.CreateSubKey(m_telnetRegKey);
					// Stored as DWORD 1 or 0; the getter casts it back to Int32.
					rk.SetValue("UseAuthentication", value ? 1 : 0, RegistryValueKind.DWord);
				}
				catch (Exception e)
				{
					m_logger.Error("Unable to determine whether telnet server use authentication or not", e);
					throw;
				}
				finally
				{
					if (rk != null)
						rk.Close();
				}
			}
		}

		#endregion Public properties
	}
}
