using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Braroren.Framework.System
{
	/// <summary>
	///   Manages USB port #1 state.
	/// </summary>
	public static class USBPort1
	{
		#region Private static readonly fields

		/// <summary>
		///   Name of host controller driver registry key.
		/// </summary>
		private static readonly String m_HCDKeyName = @"Drivers\BuiltIn\HCD_HSOTG";

		/// <summary>
		///   Name of USB device driver registry key.
		/// </summary>
		private static readonly String m_UFNKeyName = @"Drivers\BuiltIn\UFN";

		/// <summary>
		///   Name of power controller driver registry key.
		/// </summary>
		private static readonly String m_XVCKeyName = @"Drivers\BuiltIn\XVC";

		#endregion Private static readonly fields

		#region Native methods

		/// <summary>
		///   Writes all the attributes of the specified open registry key into
		///   the registry.
		/// </summary>
		/// <param name="hKey">Handle open to registry key.</param>
		/// <returns>
		///   0, if the functions succeeds, otherwise the return value indicates
		///   an error.
		/// </returns>
		[DllImport("coredll", EntryPoint = "RegFlushKey")]
		private static extern Int32 RegFlushKey(HKEY hKey);

		#endregion Native methods

		#region Private enums

		/// <summary>
		///   Describes the registry root keys.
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

		#endregion Private enums

		#region Public properties

		/// <summary>
		///   Gets or sets a value that determines the mode of the USB port.
		/// </summary>
		/// <value>
		///   One of the <see cref="USBMode"/> values.
		/// </value>
		public static USBMode Mode
		{
			get
			{
				RegistryKey rkHCD = null;
				RegistryKey rkUFN = null;
				RegistryKey rkXVC = null;
				try
				{
					rkHCD = Registry.LocalMachine.OpenSubKey(m_HCDKeyName);
					rkUFN = Registry.LocalMachine.OpenSubKey(m_UFNKeyName);
					rkXVC = Registry.LocalMachine.OpenSubKey(m_XVCKeyName);
					// JumperDriven needs OTGSupport set to 1 on all three keys; a missing value
					// counts as 0. A missing key leaves its variable null and the read throws,
					// which the catch turns into InvalidOperationException.
					if ((Int32) rkHCD.GetValue("OTGSupport", 0) == 1
						&& (Int32) rkUFN.GetValue("OTGSupport", 0) == 1
						&& (Int32) rkXVC.GetValue("OTGSupport", 0) == 1)
						return USBMode.JumperDriven;
					// A driver counts as disabled when its Dll value is missing, empty or starts
					// with "_", the prefix the setter adds to turn it off. HCD is checked first,
					// so with both disabled the result is Device.
					String hcdDll = (String) rkHCD.GetValue("Dll", "_");
					if (String.IsNullOrEmpty(hcdDll) || hcdDll.StartsWith("_"))
						return USBMode.Device;
					String ufnDll = (String) rkUFN.GetValue("Dll", "_");
					if (String.IsNullOrEmpty(ufnDll) || ufnDll.StartsWith("_"))
						return USBMode.Host;
					// Reached when both drivers are enabled without full OTG support; the catch
					// below wraps this exception once more.
					throw new InvalidOperationException("Unable to find the state of USB port #1. It is probably not an BrarorenBox.");
				}
				catch (Exception e)
				{
					throw new InvalidOperationException("Unable to find the state of USB port #1. It is probably not an BrarorenBox.", e);
				}
				finally
				{
					if (rkXVC != null)
						rkXVC.Close();
					if (rkUFN != null)
						rkUFN.Close();
					if (rkHCD != null)
						rkHCD.Close(); 
				}
			}
			set
			{
				RegistryKey rkHCD = null;
				RegistryKey rkUFN = null;
				RegistryKey rkXVC = null;
				try
				{
					rkHCD = Registry.LocalMachine.OpenSubKey(m_HCDKeyName, true);
					rkUFN = Registry.LocalMachine.OpenSubKey(m_UFNKeyName, true);
					rkXVC = Registry.LocalMachine.OpenSubKey(m_XVCKeyName, true);
					// Each mode enables a driver by its plain DLL name and disables one with the
					// "_" prefix. Device leaves HCD's OTGSupport as it was and Host leaves UFN's;
					// the getter then ignores those values.
					switch (value)
					{
						case USBMode.JumperDriven:
							rkHCD.SetValue("Dll", "hcd_hsotg.dll", RegistryValueKind.String);
							rkHCD.SetValue("OTGSupport", 1, RegistryValueKind.DWord);
							rkUFN.SetValue("Dll", "usbfn.dll", RegistryValueKind.String);
							rkUFN.SetValue("OTGSupport", 1, RegistryValueKind.DWord);
							rkXVC.SetValue("OTGSupport", 1, RegistryValueKind.DWord);
							break;
						case USBMode.Device:
							rkHCD.SetValue("Dll", "_hcd_hsotg.dll", RegistryValueKind.String);
							rkUFN.SetValue("Dll", "usbfn.dll", RegistryValueKind.String);
							rkUFN.SetValue("OTGSupport", 0, RegistryValueKind.DWord);
							rkXVC.SetValue("OTGSupport", 0, RegistryValueKind.DWord);
							break;
						case USBMode.Host:
							rkHCD.SetValue("Dll", "hcd_hsotg.dll", RegistryValueKind.String);
							rkHCD.SetValue("OTGSupport", 0, RegistryValueKind.DWord);
							rkUFN.SetValue("Dll", "_usbfn.dll", RegistryValueKind.String);
							rkXVC.SetValue("OTGSupport", 0, RegistryValueKind.DWord);
							break;
						default :
							// The catch below wraps this, so callers get InvalidOperationException
							// rather than ArgumentOutOfRangeException.
							throw new ArgumentOutOfRangeException("value", "The USB port #1 must have its mode set to Device, Host or JumperDriven.");
					}
					// Flushes the whole HKLM hive so the new values are written to storage.
					RegFlushKey(HKEY.HKEY_LOCAL_MACHINE);
				}
				catch (Exception e)
				{
					throw new InvalidOperationException("Unable to set the state of USB port #1. It is probably not an BrarorenBox.", e);
				}
				finally
				{
					if (rkXVC != null)
						rkXVC.Close();
					if (rkUFN != null)
						rkUFN.Close();
					if (rkHCD != null)
						rkHCD.Close(); 
				}
			}
		}

		#endregion Public properties
	}
}
