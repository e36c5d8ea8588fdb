/*
 * Wraps a NetworkConfiguration object and exposes its hostname, MAC address, error flag, IP
 * settings, DHCP flag and DNS servers as properties that read and write straight through to it.
 * Each setter writes only when the new value differs, then raises a change notification under the
 * wrapper's own property name. The constructor subscribes to the wrapped object's PropertyChanged,
 * and any change there re-announces all nine wrapper properties. Cleanup removes that subscription
 * and has to be called before the wrapper is dropped, or the wrapped configuration keeps calling
 * its handler.
 */
using System.ComponentModel;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Client.SystemManagement.Common.Network;

namespace Braroren.Domovea.Communication.Network.Configuration
{
    // ReSharper disable LocalizableElement

    public class NetworkConfigurationWrapper : BrarorenServiceBase, INetworkConfigurationWrapper
    {
        #region CTR

        public NetworkConfigurationWrapper(NetworkConfiguration configuration)
        {
            // The check runs before the field is stored and Initialize subscribes, because every
            // member below uses m_Configuration without a null check of its own.
            AssertArgumentNotNull(configuration, "configuration", "NetworkConfigurationWrapper.ctor");
            m_Configuration = configuration;
            // Calling Initialize again adds a second subscription, so each underlying change would
            // then raise every notification twice.
            Initialize();
        }

        #endregion

        #region Implementation of INetworkConfigurationWrapper

        /// <summary>
        /// Hostname
        /// </summary>
        public string Hostname
        {
            get { return m_Configuration.HostName; }
            set
            {
                // An equal value skips both the write and the notification, so setting "host1"
                // twice notifies once; if the wrapped object raises its own PropertyChanged for a
                // real write, OnConfigurationPropertyChanged announces Hostname again along with
                // the other eight.
                if (m_Configuration.HostName == value) return;
                m_Configuration.HostName = value;
                RaisePropertyChanged(() => Hostname);
            }
        }

        /// <summary>
        /// MAC address
        /// </summary>
        public string MacAddress
        {
            // With no setter, notifications for this value arrive only through
            // OnConfigurationPropertyChanged.
            get { return m_Configuration.MacAddress; }
        }

        /// <summary>
        /// Error indicator
        /// </summary>
        public bool HasConfigurationError
        {
            // Read-only like MacAddress, so it is refreshed for listeners only when the wrapped
            // configuration reports a change.
            get { return m_Configuration.IsConfigurationError; }
        }
        
        /// <summary>
        /// IP Address
        /// </summary>
        public string IpAddress
        {
            get { return m_Configuration.IpAddress; }
            set
            {
                if (m_Configuration.IpAddress == value) return;
                m_Configuration.IpAddress = value;
                RaisePropertyChanged(() => IpAddress);
            }
        }

        /// <summary>
        /// Subnet mask
        /// </summary>
        public string SubnetMask
        {
            get { return m_Configuration.SubnetMask; }
            set
            {
                if (m_Configuration.SubnetMask == value) return;
                m_Configuration.SubnetMask = value;
                RaisePropertyChanged(() => SubnetMask);
            }
        }

        /// <summary>
        /// Default gateway
        /// </summary>
        public string GatewayAddress
        {
            get { return m_Configuration.DefaultGateway; }
            set
            {
                if (m_Configuration.DefaultGateway == value) return;
                m_Configuration.DefaultGateway = value;
                RaisePropertyChanged(() => GatewayAddress);
            }
        }

        /// <summary>
        /// Indicates if DHCP is enabled
        /// </summary>
        public bool IsDhcpEnabled
        {
            get { return m_Configuration.IsDhcpEnabled; }
            set
            {
                if (m_Configuration.IsDhcpEnabled == value) return;
                // The bool comparison drops repeated writes of the same flag, e.g. setting true
                // while already true raises nothing.
                m_Configuration.IsDhcpEnabled = value;
                RaisePropertyChanged(() => IsDhcpEnabled);
            }
        }

        /// <summary>
        /// Primary DNS server
        /// </summary>
        public string PrimaryDnsServer
        {
            get { return m_Configuration.DnsPrimaryServerAddress; }
            set
            {
                if (m_Configuration.DnsPrimaryServerAddress == value) return;
                m_Configuration.DnsPrimaryServerAddress = value;
                RaisePropertyChanged(() => PrimaryDnsServer);
            }
        }

        /// <summary>
        /// Secondary DNS server
        /// </summary>
        public string SecondaryDnsServer
        {
            get { return m_Configuration.DnsSecondaryServerAddress; }
            set
            {
                if (m_Configuration.DnsSecondaryServerAddress == value) return;
                m_Configuration.DnsSecondaryServerAddress = value;
                RaisePropertyChanged(() => SecondaryDnsServer);
            }
        }

        /// <summary>
        /// Clean up resources
        /// </summary>
        public void Cleanup()
        {
            // Undoes the subscription made in Initialize; NetworkManagementService calls this
            // before replacing its cached wrapper, so the discarded wrapper stops forwarding
            // notifications.
            m_Configuration.PropertyChanged -= OnConfigurationPropertyChanged;
        }

        /// <summary>
        /// Initialize network configuration wrapper
        /// </summary>
        public void Initialize()
        {
            m_Configuration.PropertyChanged += OnConfigurationPropertyChanged;
        }

        #endregion

        #region Service event handlers

        /// <summary>
        /// Handle property changes of network configuration
        /// </summary>
        private void OnConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The incoming property name is ignored and every wrapper property is announced, since
            // underlying names such as HostName or DefaultGateway differ from the wrapper's
            // Hostname and GatewayAddress.
            RaisePropertyChanged(() => Hostname);
            RaisePropertyChanged(() => MacAddress);
            RaisePropertyChanged(() => HasConfigurationError);
            RaisePropertyChanged(() => IpAddress);
            RaisePropertyChanged(() => SubnetMask);
            RaisePropertyChanged(() => GatewayAddress);
            RaisePropertyChanged(() => IsDhcpEnabled);
            RaisePropertyChanged(() => PrimaryDnsServer);
            RaisePropertyChanged(() => SecondaryDnsServer);
        }

        #endregion

        #region Members

        private readonly NetworkConfiguration m_Configuration;

        #endregion
    }
}
