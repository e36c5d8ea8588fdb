using System;
using System.Management;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Braroren.Open.Client.SystemManagement.Common.Network
{
	/// <summary>
	/// this class is a wrapper for Network management class and objets in WMI
	/// </summary>
	public class NetworkWmiWrapper
	{

		#region constants

		// Win32_NetworkAdapterConfiguration

		// win32 objet name

		const string NETWORK_ADAPTER_CONFIGURATION_CLASS_NAME = "Win32_NetworkAdapterConfiguration";

		// properties name

		const string INTERFACE_INDEX_PROPERTY_NAME = "InterfaceIndex";
		const string MAC_ADDRESS_PROPERTY_NAME = "MacAddress";
		const string IP_ENABLED_PROPERTY_NAME = "IPEnabled";
		const string DESCRIPTION_PROPERTY_NAME = "Description";

		const string USE_DHCP_PROPERTY_NAME = "DHCPEnabled";
		const string IP_ADDRESS_PROPERTY_NAME = "IPAddress";
		const string SUBNET_MASK_PROPERTY_NAME = "IPSubnet";

		const string DEFAULT_GATEWAY_PROPERTY_NAME = "DefaultIPGateway";

		const string RETURN_VALUE_PROPERTY_NAME = "ReturnValue";

		const string DNS_SERVER_PROPERTY_NAME = "DNSServerSearchOrder";

		const string DYNAMIC_DNS_PROPERTY_NAME = "FullDNSRegistrationEnabled";

		const string SETTING_ID_PROPERTY_NAME = "SettingID";

		// registry location of the per-interface TCP/IP settings

		const string TCPIP_INTERFACES_REGISTRY_PATH = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\";
		const string NAME_SERVER_REGISTRY_VALUE = "NameServer";

		// methodes

		const string SET_GATEWAY_METHOD_NAME = "SetGateways";

		const string SET_DNS_METHOD_NAME = "SetDNSServerSearchOrder";
		const string ENABLE_DHCP_METHOD_NAME = "EnableDHCP";

		const string ENABLE_STATIC_METHOD_NAME = "EnableStatic";

		// arguments

		const string IP_ADDRESS_PARAM_NAME = "IPAddress";
		const string SUBNET_MASK_PARAM_NAME = "SubnetMask";

		const string SET_DNS_PARAM_NAME = "DNSServerSearchOrder";

		const string DEFAULT_IP_GATEWAY_PARAM_NAME = "DefaultIPGateway";
		const string GATEWAY_COST_METRIC_PARAM_NAME = "GatewayCostMetric";
		/// <summary>
		/// One metric is sent for the single gateway. SetGateway widens it into an Int32 array.
		/// </summary>
		const UInt16 GATEWAY_COST_METRIC_PARAM_VALUE = 1;

		// MSAPI_ComputerSystem

		const string HOSTNAME_CONFIGURATION_CLASS_NAME = "Win32_ComputerSystem";

		const string HOSTNAME_PROPERTY_NAME = "Name";

		const string SET_HOSTNAME_METHOD_NAME = "Rename";

		const string NAME_PARAM_NAME = "Name";
		const string USERNAME_PARAM_NAME = "Password";
		const string PASSWORD_PARAM_NAME = "UserName";

		#endregion
		/* hostname management */

		/// <summary>
		/// Get Windows computer name from WMI
		/// </summary>
		/// <param name="hostName">[OUTPUT] hostname</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes GetHostName(out string hostName)
		{
			// Outputs are set to empty before the call, so callers get empty values on every
			// failure path.
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			hostName = string.Empty;
			try
			{
				// A null object is reported as WmiExceptionError, the same code as a thrown WMI
				// exception.
				using (ManagementObject hostObj = GetHostnameObject())
				{
					if (hostObj == null)
					{
						res = EWmiNetworkReturnCodes.WmiExceptionError;
					}
					else
					{
						hostName = (string)hostObj[HOSTNAME_PROPERTY_NAME];
					}
				}
			}
			catch (NullReferenceException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}

			return res;
		}

		/// <summary>
		/// Set Windows computer name from WMI
		/// </summary>
		/// <param name="hostName">hostname</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes SetHostName(string hostName)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			try
			{
				using (ManagementObject hostObj = GetHostnameObject())
				{
					if (hostObj == null)
					{
						res = EWmiNetworkReturnCodes.WmiExceptionError;
					}
					else
					{
						using (ManagementBaseObject setHostnameMethodParams = hostObj.GetMethodParameters(SET_HOSTNAME_METHOD_NAME))
						{
							setHostnameMethodParams[NAME_PARAM_NAME] = hostName;
							setHostnameMethodParams[PASSWORD_PARAM_NAME] = null;
							setHostnameMethodParams[USERNAME_PARAM_NAME] = null;

							using (ManagementBaseObject setDhcpMethodPrm = hostObj.InvokeMethod(SET_HOSTNAME_METHOD_NAME, setHostnameMethodParams, null))
							{
								// ReturnValue is converted through its string form into the enum.
								// Values not named in the enum are still returned and fall to the
								// default branch of WmiNetworkReturnCodeWrapper. Only
								// NullReferenceException and ManagementException become codes; any
								// other exception reaches the caller.
								res = (EWmiNetworkReturnCodes)(UInt32.Parse(setDhcpMethodPrm[RETURN_VALUE_PROPERTY_NAME].ToString()));
							}
						}
					}
				}
			}
			catch (NullReferenceException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			return res;
		}

		/// <summary>
		/// Get a ManagementObject that is the LocalComputer instance in Hardware module
		/// </summary>
		/// <returns></returns>
		private static ManagementObject GetHostnameObject()
		{
			// Returns the first Win32_ComputerSystem instance, or null when there is none or a
			// NullReferenceException occurs. The caller owns the returned object and must dispose
			// it.
			ManagementObject res = null;

			try
			{
				using (ManagementClass mgtClass = new ManagementClass(HOSTNAME_CONFIGURATION_CLASS_NAME))
				{
					using (ManagementObjectCollection instances = mgtClass.GetInstances())
					{
						foreach (ManagementObject instance in instances)
						{
							res = instance;
							break;
						}
					}
				}
			}
			catch (NullReferenceException ex)
			{
				res = null;
			}
			return res;
		}

		/* network configuration management */

		/* adapter management */

		/// <summary>
		/// Get available network adapter from WMI
		/// </summary>
		/// <param name="adapters">[OUTPUT] dictionnary (index,name)</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes GetAdapters(bool testIpEnabled, out Dictionary<uint, string> adapters)
		{
			// Keys are InterfaceIndex values and values are adapter descriptions. On a caught
			// exception, the dictionary keeps the adapters read so far.
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			adapters = new Dictionary<uint, string>();
			try
			{
				using (ManagementClass mgtClass = new ManagementClass(NETWORK_ADAPTER_CONFIGURATION_CLASS_NAME))
				{
					using (ManagementObjectCollection instances = mgtClass.GetInstances())
					{
						foreach (ManagementObject instance in instances)
						{
							// test IP Enabled
							if (testIpEnabled && !(bool)instance[IP_ENABLED_PROPERTY_NAME])
							{
								// Each instance is disposed inside the loop, because only copied
								// values are kept.
								instance.Dispose();
								continue;
							}
							// get data
							UInt32 index = (UInt32)instance[INTERFACE_INDEX_PROPERTY_NAME];

							string name = (string)instance[DESCRIPTION_PROPERTY_NAME];

							// store data
							adapters.Add(index, name);

							//dispose
							instance.Dispose();
						}
					}
				}
			}
			catch (NullReferenceException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			return res;
		}

		/// <summary>
		/// return a management object corresponding to a particular adapter, null if there is a problem
		/// </summary>
		/// <param name="adapterIndex">adapter index</param>
		/// <returns></returns>
		private static ManagementObject GetAdapterObject(UInt32 adapterIndex)
		{
			// Linear scan of all adapter configurations. Non-matching instances are disposed. The
			// matching one is returned undisposed, and every caller wraps it in a using block.
			// Returns null when no index matches or WMI fails.
			ManagementObject res = null;

			try
			{
				using (ManagementClass mgtClass = new ManagementClass(NETWORK_ADAPTER_CONFIGURATION_CLASS_NAME))
				{
					using (ManagementObjectCollection instances = mgtClass.GetInstances())
					{

						foreach (ManagementObject instance in instances)
						{
							UInt32 index = (UInt32)instance[INTERFACE_INDEX_PROPERTY_NAME];

							if (index != adapterIndex)
							{
								instance.Dispose();
								continue;
							}
							else
							{
								res = instance;
								break;
							}
						}
					}
				}
			}
			catch (NullReferenceException ex)
			{
				res = null;
			}
			catch (ManagementException ex)
			{
				res = null;
			}
			return res;
		}

		// IP address management

		/// <summary>
		/// turn on DHCP for an adpater
		/// </summary>
		/// <param name="adapterIndex">adapter index</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes EnableDhcp(UInt32 adapterIndex)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;
			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					// AdapterNullError means no configuration has this InterfaceIndex.
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						res = (EWmiNetworkReturnCodes)adapterObj.InvokeMethod(ENABLE_DHCP_METHOD_NAME, null);
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			return res;
		}

		// methode turning on static IP address to set IP address configuration

		/// <summary>
		/// turn on static IP adressing
		/// </summary>
		/// <param name="adapterIndex"></param>
		/// <param name="ipAddress"></param>
		/// <param name="subnetMask"></param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes EnableStatic(UInt32 adapterIndex, string ipAddress, string subnetMask)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;
			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						using (ManagementBaseObject setIpMethodParams = adapterObj.GetMethodParameters(ENABLE_STATIC_METHOD_NAME))
						{
							// EnableStatic takes arrays, and exactly one address and one mask are
							// sent here.
							setIpMethodParams[IP_ADDRESS_PARAM_NAME] = new string[] { ipAddress };
							setIpMethodParams[SUBNET_MASK_PARAM_NAME] = new string[] { subnetMask };

							using (ManagementBaseObject setIpMethodPrm = adapterObj.InvokeMethod(ENABLE_STATIC_METHOD_NAME, setIpMethodParams, null))
							{
								res = (EWmiNetworkReturnCodes)(UInt32.Parse(setIpMethodPrm[RETURN_VALUE_PROPERTY_NAME].ToString()));
							}
						}
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			return res;
		}

		/// <summary>
		/// Get computer mac address from WMI for an adapter
		/// </summary>
		/// <param name="adapterIndex">network adapter index</param>
		/// <param name="macAddress">[OUTPUT] mac address</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes GetMacAddress(UInt32 adapterIndex, out string macAddress)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			macAddress = string.Empty;
			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						macAddress = (string)adapterObj[MAC_ADDRESS_PROPERTY_NAME];
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}

			return res;
		}

		/// <summary>
		/// Get computer IP informations from WMI for an adapter
		/// </summary>
		/// <param name="adapterIndex">network adapter index</param>
		/// <param name="dhcpEnabled">[OUTPUT] true if dhcp is already in use for the network adapter</param>
		/// <param name="ipAddress">[OUTPUT] IP address already defined for this adapter, may be empty</param>
		/// <param name="subnetMask">[OUTPUT] Subnet mask already defined for this adapter, may be empty</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes GetIpInfos(UInt32 adapterIndex, out bool dhcpEnabled, out string ipAddress, out string subnetMask)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			dhcpEnabled = false;
			ipAddress = string.Empty;
			subnetMask = string.Empty;

			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						// DHCPEnabled is unboxed directly, so it must be present on the adapter.
						dhcpEnabled = (bool)adapterObj[USE_DHCP_PROPERTY_NAME];

						string[] adds = (string[])adapterObj[IP_ADDRESS_PROPERTY_NAME];
						string[] subAdds = (string[])adapterObj[SUBNET_MASK_PROPERTY_NAME];

						// A missing array sets WmiExceptionError, but reading continues. The other
						// output may still hold a value, so callers should check the code before
						// using the results.
						if (adds == null || subAdds == null)
						{
							res = EWmiNetworkReturnCodes.WmiExceptionError;
						}
						// Only the first entry of each array is reported.
						if (adds != null && adds.Length > 0)
						{
							ipAddress = adds[0];
						}
						else
						{
							ipAddress = string.Empty;
						}
						if (subAdds != null && subAdds.Length > 0)
						{
							subnetMask = subAdds[0];
						}
						else
						{
							subnetMask = string.Empty;
						}
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}

			return res;
		}

		/* gateway management */

		// methode allowing to set a gateway to a computer

		/// <summary>
		/// set a gateway address for an adapter, null or empty str to disable
		/// </summary>
		/// <param name="adapterIndex">Adapter index</param>
		/// <param name="gatewayAddress">gateway address or empty</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes SetGateway(UInt32 adapterIndex, string gatewayAddress)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;
			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						using (ManagementBaseObject setGatewayMethodParams = adapterObj.GetMethodParameters(SET_GATEWAY_METHOD_NAME))
						{
							// Both lists are sent empty together, or with one entry each, so each
							// gateway always has exactly one metric.
							if (String.IsNullOrEmpty(gatewayAddress))
							{
								setGatewayMethodParams[DEFAULT_IP_GATEWAY_PARAM_NAME] = new string[] { };
								setGatewayMethodParams[GATEWAY_COST_METRIC_PARAM_NAME] = new Int32[] { };
							}
							else
							{
								setGatewayMethodParams[DEFAULT_IP_GATEWAY_PARAM_NAME] = new string[] { gatewayAddress };
								setGatewayMethodParams[GATEWAY_COST_METRIC_PARAM_NAME] = new Int32[] { GATEWAY_COST_METRIC_PARAM_VALUE };
							}

							using (ManagementBaseObject setGatewayMethodPrm = adapterObj.InvokeMethod(SET_GATEWAY_METHOD_NAME, setGatewayMethodParams, null))
							{

								res = (EWmiNetworkReturnCodes)(UInt32.Parse(setGatewayMethodPrm[RETURN_VALUE_PROPERTY_NAME].ToString()));
							}
						}
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}

			return res;
		}

		/// <summary>
		/// Get computer IP gateways from WMI for an adapter
		/// </summary>
		/// <param name="adapterIndex">network adapter index</param>
		/// <param name="gatewayAddress">[OUTPUT] gateway address</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes GetGateway(UInt32 adapterIndex, out string gatewayAddress)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			gatewayAddress = string.Empty;

			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						// Only the first gateway is reported. For example, with two gateways, the
						// second is ignored.
						string[] adds = (string[])adapterObj[DEFAULT_GATEWAY_PROPERTY_NAME];
						if (adds != null && adds.Length > 0)
						{
							gatewayAddress = adds[0];
						}
						else
						{
							gatewayAddress = string.Empty;
						}
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}

			return res;
		}

		/* DNS management */

		/// <summary>
		/// Set DNS server addresses for an adapter
		/// </summary>
		/// <param name="adapterIndex"></param>
		/// <param name="dnsServerAddress"></param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes SetDnsAdresses(UInt32 adapterIndex, string[] dnsServerAddress)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;
			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						using (ManagementBaseObject setDnsAdressesMethodParams = adapterObj.GetMethodParameters(SET_DNS_METHOD_NAME))
						{
							// The array is sent as given. An empty array from GetDnsAddressesArray
							// sends an empty list to WMI.
							setDnsAdressesMethodParams[SET_DNS_PARAM_NAME] = dnsServerAddress;

							using (ManagementBaseObject setDnsAdressesMethodPrm = adapterObj.InvokeMethod(SET_DNS_METHOD_NAME, setDnsAdressesMethodParams, null))
							{
								res = (EWmiNetworkReturnCodes)(UInt32.Parse(setDnsAdressesMethodPrm[RETURN_VALUE_PROPERTY_NAME].ToString()));
							}
						}
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			return res;
		}

		/// <summary>
		/// set automatic DNS server addresses for an adapter
		/// </summary>
		/// <param name="adapterIndex"></param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes SetDnsAuto(UInt32 adapterIndex)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;
			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						res = (EWmiNetworkReturnCodes)adapterObj.InvokeMethod(SET_DNS_METHOD_NAME, null);
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			return res;
		}

		/// <summary>
		/// Get computer DNS informations from WMI for an adapter
		/// </summary>
		/// <param name="adapterIndex">network adapter index</param>
		/// <param name="dnsAuto">[OUTPUT] true if dhcp for DNS is already in use for the network adapter</param>
		/// <param name="primaryDnsServer">[OUTPUT] primary DNS server address, may be empty</param>
		/// <param name="secondaryDnsServer">[OUTPUT] secondary DNS server address, may be empty</param>
		/// <returns></returns>
		public static EWmiNetworkReturnCodes GetDnsInfos(UInt32 adapterIndex, out bool dnsAuto, out string primaryDnsServer, out string secondaryDnsServer)
		{
			EWmiNetworkReturnCodes res = EWmiNetworkReturnCodes.Success;

			dnsAuto = false;
			primaryDnsServer = string.Empty;
			secondaryDnsServer = string.Empty;

			try
			{
				using (ManagementObject adapterObj = GetAdapterObject(adapterIndex))
				{
					if (adapterObj == null)
					{
						res = EWmiNetworkReturnCodes.AdapterNullError;
					}
					else
					{
						// DNS is automatic when DHCP is on and no static name server is stored for
						// the interface. DHCPEnabled is unboxed directly, so it must be present.
						string settingId = (string)adapterObj[SETTING_ID_PROPERTY_NAME];
						string nameServer = null;
						using (RegistryKey interfaceKey = Registry.LocalMachine.OpenSubKey(TCPIP_INTERFACES_REGISTRY_PATH + settingId))
						{
							if (interfaceKey != null)
							{
								nameServer = interfaceKey.GetValue(NAME_SERVER_REGISTRY_VALUE) as string;
							}
						}
						dnsAuto = (bool)adapterObj[USE_DHCP_PROPERTY_NAME] && string.IsNullOrEmpty(nameServer);


						string[] adds = (string[])adapterObj[DNS_SERVER_PROPERTY_NAME];

						// At most two servers are reported, in the adapter's search order. For
						// example, three servers give the first two. With no list, both outputs
						// stay empty and the code is still Success.
						if (adds != null && adds.Length > 0)
						{
							if (adds.Length == 1)
							{
								primaryDnsServer = adds[0];
								secondaryDnsServer = string.Empty;
							}
							else
							{
								primaryDnsServer = adds[0];
								secondaryDnsServer = adds[1];
							}
						}
					}
				}
			}
			catch (ManagementException ex)
			{
				res = EWmiNetworkReturnCodes.WmiExceptionError;
			}
			
			return res;
		}

		/// <summary>
		/// Manage WMI return codes when writing values
		/// </summary>
		/// <param name="source"></param>
		/// <param name="returnCode">return code from WMI</param>
		/// <param name="throwException">true to throw an exception, false to use handler</param>
		/// <param name="onErrorAction">method invoked in case of handled error code</param>
		/// <param name="mustReboot">[OUTPUT] true if system must reboot</param>
		/// <returns>true if wnen all works fine</returns>
		public static bool WmiNetworkReturnCodeWrapper(string source, EWmiNetworkReturnCodes returnCode, bool throwException, OnWmiNetworkErrorActionCallback onErrorAction, out bool mustReboot)
		{
			// Returns true only for the two success codes. The three named error codes throw when
			// throwException is true, and otherwise go to onErrorAction if one is given. With no
			// callback, the false return is the only sign of failure.
			mustReboot = false;
			bool res = false;

			// Manage errors
			switch (returnCode)
			{
				case EWmiNetworkReturnCodes.Success:
					res = true;
					break;
				// The rename or setting succeeded, but the caller must arrange a restart for it to
				// apply.
				case EWmiNetworkReturnCodes.SuccessWithRebootRequired:
					mustReboot=true;
					res = true;
					break;
				case EWmiNetworkReturnCodes.NoAdapterError:
					if (throwException)
					{
						throw new ApplicationException("No adapter available");
					}
					else
					{
						if (onErrorAction != null)
						{
							onErrorAction(source, returnCode);
						}
					}
					break;
				case EWmiNetworkReturnCodes.AdapterNullError:
					if (throwException)
					{
						throw new NullReferenceException("Adapter not found");
					}
					else
					{
						if (onErrorAction != null)
						{
							onErrorAction(source, returnCode);
						}
					}
					break;
				case EWmiNetworkReturnCodes.WmiExceptionError:
					if (throwException)
					{
						throw new ManagementException("Exception when using WMI");
					}
					else
					{
						if (onErrorAction != null)
						{
							onErrorAction(source, returnCode);
						}
					}
					break;
				// Any other code never throws, even when throwException is true. It always goes to
				// onErrorAction when one is given, and the method returns false.
				default:
					{
						if (onErrorAction != null)
						{
							onErrorAction(source, returnCode);
						}
					}
					break;
			}

			return res;
		}

	}
}
