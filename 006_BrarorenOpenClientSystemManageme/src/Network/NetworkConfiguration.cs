/*
 * Holds one network adapter's host name, IP and DNS settings as strings, and raises
 * PropertyChanged from each setter so bound views refresh. Address setters pass input through
 * CheckAdressValue, so a stored address is either a parseable IP or empty. DHCP and dynamic DNS
 * are coupled: turning DHCP off forces dynamic DNS off, and dynamic DNS cannot become true while
 * DHCP is off. IsValid re-runs CheckSettings on every read, checking the host name first and then
 * the addresses that the DHCP and DNS flags require.
 */
using System.Net;
using System.ComponentModel;

namespace Braroren.Open.Client.SystemManagement.Common.Network
{
	public class NetworkConfiguration : INotifyPropertyChanged
	{

		#region constants

		#endregion

		#region variables

		string m_HostName;
		string m_MacAddress;
		/// <summary>
		/// Becomes true only when a non-empty host name is replaced by a different value; nothing
		/// here resets it.
		/// </summary>
		bool m_HasHostnameChanged;

		bool m_IsDhcpEnabled;
		bool m_IsDynamicDnsEnabled;
		string m_IpAddress;
		string m_SubnetMask;
		string m_DefaultGateway;
		string m_DnsPrimaryServerAddress;
		string m_DnsSecondaryServerAddress;
		bool m_IsConfigurationError;

		#endregion

		#region events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region properties

		/* host and adapter information */

		public string HostName
		{
			get { return m_HostName; }
			set
			{
				if (value != m_HostName)
				{
					// A first assignment onto a null or empty name is not counted as a change, so
					// loading the name read from the PC leaves the flag false. For example, null
					// to "PC1" keeps false, while "PC1" to "PC2" sets true.
					if (!string.IsNullOrEmpty(m_HostName)) m_HasHostnameChanged = true;
					m_HostName = value;
				}
				// Both notifications fire even when the value is unchanged.
				this.NotifyPropertyChanged("HostName");
				this.NotifyPropertyChanged("HasHostnameChanged");
			}
		}

		public string MacAddress
		{
			get { return m_MacAddress; }
			set
			{
				m_MacAddress = value;
				this.NotifyPropertyChanged("AdapterMacAddress");
			}
		}

		/// <summary>
		/// true if the hostname in the objet has changed since read on the PC
		/// </summary>
		public bool HasHostnameChanged { get { return m_HasHostnameChanged; } }

		/* adapter type */

		/// <summary>
		/// unique identifier for the network adapter, 0 is not valid
		/// </summary>
		public uint AdapterId { get; private set; }

		/// <summary>
		/// physical network adapter name, empty if error
		/// </summary>
		public string AdapterName { get; private set; }

		/* adapter configuration */

		public bool IsDhcpEnabled
		{
			get { return m_IsDhcpEnabled; }
			set
			{
				m_IsDhcpEnabled = value;
				if (!m_IsDhcpEnabled)
				{
					// Going through the property setter raises its notification; because DHCP is
					// already stored as false, that setter stores false.
					this.IsDynamicDnsEnabled = false;
				}
				this.NotifyPropertyChanged("IsDhcpEnabled");
			}
		}

		public bool IsDynamicDnsEnabled
		{
			get { return m_IsDynamicDnsEnabled; }
			set
			{
				// This depends on IsDhcpEnabled being stored first, so setting DHCP before dynamic
				// DNS is the order that lets dynamic DNS turn on.
				if (m_IsDhcpEnabled)
				{
					m_IsDynamicDnsEnabled = value;
				}
				else
				{
					m_IsDynamicDnsEnabled = false;
				}
				this.NotifyPropertyChanged("IsDynamicDnsEnabled");
			}
		}

		public string IpAddress
		{
			get { return m_IpAddress; }
			set
			{
				m_IpAddress = CheckAdressValue(value);
				this.NotifyPropertyChanged("IpAddress");
			}
		}

		public string SubnetMask
		{
			get { return m_SubnetMask; }
			set
			{
				m_SubnetMask = CheckAdressValue(value);
				this.NotifyPropertyChanged("SubnetMask");
			}
		}

		public string DefaultGateway
		{
			get { return m_DefaultGateway; }
			set
			{
				m_DefaultGateway = CheckAdressValue(value);
				this.NotifyPropertyChanged("DefaultGateway");
			}
		}

		public string DnsPrimaryServerAddress
		{
			get { return m_DnsPrimaryServerAddress; }
			set
			{
				m_DnsPrimaryServerAddress = CheckAdressValue(value);
				this.NotifyPropertyChanged("DnsPrimaryServerAddress");
			}
		}

		public string DnsSecondaryServerAddress
		{
			get { return m_DnsSecondaryServerAddress; }
			set
			{
				m_DnsSecondaryServerAddress = CheckAdressValue(value);
				this.NotifyPropertyChanged("DnsSecondaryServerAddress");
			}
		}

		/// <summary>
		/// Computed on each read; no PropertyChanged is raised for IsValid itself.
		/// </summary>
		public bool IsValid { get { return this.CheckSettings(); } }

		public bool IsConfigurationError
		{
			get { return m_IsConfigurationError; }
			internal set
			{
				m_IsConfigurationError = value;
				this.NotifyPropertyChanged("IsConfigurationError");
			}
		}

		#endregion

		#region constructors

		public NetworkConfiguration(uint adapterId, string adapterName)
		{
			this.AdapterId = adapterId;
			this.AdapterName = adapterName;
		}

		#endregion

		#region public methods

		public void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region event handlers

		#endregion

		#region delegates

		#endregion

		#region internal/private methods

		private bool CheckSettings()
		{
			// With DHCP and dynamic DNS both on, no addresses are needed. With DHCP only, just the
			// DNS entries are checked. With DHCP off, static IP and DNS must both pass.
			if (this.CheckHostName())
			{
				if (IsDhcpEnabled && IsDynamicDnsEnabled)
				{
					return true;
				}
				else if (IsDhcpEnabled && !IsDynamicDnsEnabled)
				{
					return this.CheckDnsAddresses();
				}
				else if (!IsDhcpEnabled && IsDynamicDnsEnabled)
				{
					return false;
				}
				else
				{
					return this.CheckIpAddresses() && this.CheckDnsAddresses();
				}
			}
			else
			{
				return false;
			}
		}

		private bool CheckHostName()
		{
			if (string.IsNullOrEmpty(m_HostName))
			{
				return false;
			}
			else
			{
				return (HostNameRule.NETBIOS_NAME_REGEX.IsMatch(m_HostName)) && !HostNameRule.ONLY_NUMBERS_REGEX.IsMatch(m_HostName);
			}
		}

		private bool CheckIpAddresses()
		{
			// IP address and mask are both required; the default gateway is optional but must
			// parse if present.
			if (string.IsNullOrEmpty(m_IpAddress) && string.IsNullOrEmpty(m_SubnetMask))
			{
				return false;
			}
			else
			{
				if (CheckAddress(m_IpAddress) && CheckAddress(m_SubnetMask))
				{
					if (string.IsNullOrEmpty(m_DefaultGateway))
					{
						return true;
					}
					else
					{
						return CheckAddress(m_DefaultGateway);
					}
				}
				else
				{
					return false;
				}
			}
		}

		private bool CheckDnsAddresses()
		{
			// Having no DNS servers at all is accepted, but a secondary without a primary is
			// rejected.
			if (string.IsNullOrEmpty(this.DnsPrimaryServerAddress) && string.IsNullOrEmpty(this.DnsSecondaryServerAddress))
			{
				return true;
			}
			if (string.IsNullOrEmpty(this.DnsPrimaryServerAddress))
			{
				return false;
			}else
			{
				if (string.IsNullOrEmpty(this.DnsSecondaryServerAddress))
				{
					return CheckAddress(this.DnsPrimaryServerAddress);
				}
				else
				{
					return CheckAddress(this.DnsPrimaryServerAddress) && CheckAddress(this.DnsSecondaryServerAddress);
				}
			}
		}

		private static bool CheckAddress(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return false;
			}
			IPAddress address;

			// TryParse accepts IPv4 and IPv6 text, including short IPv4 forms such as "10", which
			// parses as 0.0.0.10.
			return IPAddress.TryParse(str, out address);
		}

		private static string CheckAdressValue(string str)
		{
			if (CheckAddress(str) && str != IPAddress.Any.ToString())
			{
				return str;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the DNS servers in primary-then-secondary order; a secondary is dropped when the
		/// primary is empty, giving arrays of zero, one or two entries.
		/// </summary>
		public string[] GetDnsAddressesArray()
		{
			string[] res;

			if (string.IsNullOrEmpty(this.DnsPrimaryServerAddress))
			{
				res = new string[] { };
			}
			else
			{
				if (string.IsNullOrEmpty(this.DnsSecondaryServerAddress))
				{
					res = new string[] { this.DnsPrimaryServerAddress };
				}
				else
				{
					res = new string[] { this.DnsPrimaryServerAddress, this.DnsSecondaryServerAddress };
				}
			}
			return res;
		}
		#endregion

	}

}
