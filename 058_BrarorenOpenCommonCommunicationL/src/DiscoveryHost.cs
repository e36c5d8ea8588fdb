using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using Braroren.Framework.System;
using Braroren.Framework.UPnP.UPnPDeviceHost;

namespace Braroren.Open.Common.CommunicationLayer.UPnPDiscoveryHost
{
  /// <summary>
  /// Simple wrapper for UPnP devices that can be used by OEMs
  /// </summary>
  public static class DiscoveryHost
  {
    #region Private Member

    private static readonly ILog m_logger = LogManager.GetLogger("Common.CommunicationLayer.UPnPDiscoveryHost");

    /// <summary>
    /// UPnP http default port 
    /// </summary>
    public static int UPNP_HTTP_PORT = 2899;
    /// <summary>
    /// This is to detect when a new IP is added or a new network cable plugged
    /// </summary>
    private static NetworkSensor NETWORK_CHANGE_DETECTOR;

    // MAC filter built at type initialization, reused when the sensor is recreated
    private static string MAC_FILTER;

    // Only one thread can access the shared Resource at a time to avoid race conditions
    private static object THREAD_SAFE_SYNCHRONIZATION;

    private static bool UPNP_STACK_STARTED = false;

    private static bool IS_STARTED = false;

    private static UPnPDevice UPNP_DEVICE = null;

    /// <summary>
    /// A fresh value per process, used as the device UUID.
    /// </summary>
    private static string DEVICEUNIQUENAME = Guid.NewGuid().ToString();

    /// <summary>
    /// The "www" folder beside the executing assembly's module is what the device's web server
    /// serves.
    /// </summary>
    private static readonly string WEB_SERVER_PATH = Path.Combine(Path.GetDirectoryName(
      Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), "www");

    #endregion Private Member

    /// <summary>
    /// Initializes the <see cref="DiscoveryHost" /> class.
    /// </summary>
    static DiscoveryHost()
    {
      THREAD_SAFE_SYNCHRONIZATION = new object();

      UPNP_STACK_STARTED = false;
      InitializeUPnPParameters();

      // Detection of a re-plugged cable or a new IP received by DHCP
      // this is little bit tricky, the event of the .Net framework are not enough

      // we build a regex to filter out unwanted MAC. We need to
      // filter all MAC that are not relevant for device in a usual network
      string macFilter = "^";
      NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
      List<NetworkInterfaceType> interfacesToSkip = new List<NetworkInterfaceType>
        { 
          NetworkInterfaceType.Loopback,
          NetworkInterfaceType.Tunnel,
          NetworkInterfaceType.Ppp
        };
      for (int i = 0; i < interfaces.Length; i++)
      {
        if (!interfacesToSkip.Contains(interfaces[i].NetworkInterfaceType))
        {
          string mac = interfaces[i].GetPhysicalAddress().ToString();
          // Only 12-hex-digit addresses (six bytes, no separators) enter the filter; interfaces
          // reporting an empty or longer address are left out.
          if (mac.Length == 12)
          {
            macFilter += mac + "|";
          }
        }
      }
      // Closes the pattern as "^mac1|mac2$"; with no 12-character MAC found it becomes "^$".
      // Alternation binds loosest, so the anchors apply only to the first and last MAC, not to
      // every entry.
      macFilter = macFilter.TrimEnd('|') + "$";
      if (m_logger.IsInfoEnabled) m_logger.Info("MAC address regex filter used for network sensor: " + macFilter);
      // The filter is built once, at type initialization, so adapters added later are never part
      // of it.
      MAC_FILTER = macFilter;
      DiscoveryHost.NETWORK_CHANGE_DETECTOR = new NetworkSensor(10000, false, true, false, macFilter);
    }

    private static void InitializeUPnPParameters()
    {
      // we create the device
      DiscoveryHost.UPNP_DEVICE = new UPnPDevice(CreateDeviceProperties(), WEB_SERVER_PATH);


    }

    private static UPnPDeviceProperties CreateDeviceProperties()
    {
      UPnPDeviceProperties UPNP_DEVICE_PROPERTIES = new UPnPDeviceProperties();


      UPNP_DEVICE_PROPERTIES.DeviceType = "urn:schemas-domovea-com:device:DomoveaServer:1";
      UPNP_DEVICE_PROPERTIES.FriendlyName = string.Format("domovea ({0})", Dns.GetHostName());
      UPNP_DEVICE_PROPERTIES.Manufacturer = "braroren";
      UPNP_DEVICE_PROPERTIES.ManufacturerURL = "http://www.manufacturer.example";
      UPNP_DEVICE_PROPERTIES.ModelDescription = "domovea server (TJA701A)";
      UPNP_DEVICE_PROPERTIES.ModelName = "TJA701A";
      UPNP_DEVICE_PROPERTIES.ModelNumber = "v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
      UPNP_DEVICE_PROPERTIES.ModelURL = "http://www.manufacturer.example/";
      UPNP_DEVICE_PROPERTIES.OSInfoVersion = new InfoVersion(Environment.OSVersion.Platform.ToString(),
        Environment.OSVersion.Version.ToString());
      UPNP_DEVICE_PROPERTIES.PresentationURL = "/";
      UPNP_DEVICE_PROPERTIES.ProductInfoVersion = new InfoVersion("domovea",
        Assembly.GetExecutingAssembly().GetName().Version.ToString());
      UPNP_DEVICE_PROPERTIES.SerialNumber = Platform.SerialNumber;
      UPNP_DEVICE_PROPERTIES.SpecVersion = new UPnPVersion(1, 0);
      UPNP_DEVICE_PROPERTIES.URLBase = "http://" + Platform.IP + ":" + UPNP_HTTP_PORT.ToString() + "/";
      UPNP_DEVICE_PROPERTIES.UUID = DEVICEUNIQUENAME;

      return UPNP_DEVICE_PROPERTIES;
    }

  

    /// <summary>
    /// Initializes the UPnP stack. Start to send discovery messages, UPnP Http server.
    /// </summary>
    public static void Start()
    {
      lock(THREAD_SAFE_SYNCHRONIZATION)
      {
        // Start is not re-entrant; a second call without Stop throws rather than attaching the
        // network handlers twice.
        if (IS_STARTED) throw new InvalidOperationException("DiscoveryHost is already started.");
        IS_STARTED = true;
        // The device is rebuilt on every Start, replacing the one made by the static constructor,
        // so the properties reflect the current host IP and name.
        InitializeUPnPParameters();
        UPNP_DEVICE.Start(false, false, true, string.Empty);
        UPNP_STACK_STARTED = true;

        // Handlers are attached only after the device has started, so a network change can never
        // refresh a device that is not running yet.
        if (NETWORK_CHANGE_DETECTOR == null) NETWORK_CHANGE_DETECTOR = new NetworkSensor(10000, false, true, false, MAC_FILTER);
        NETWORK_CHANGE_DETECTOR.OnNetworkAdded += OnNetworkAdded;
        NETWORK_CHANGE_DETECTOR.OnNetworkRemoved += OnNetworkRemoved;
      }
    }

    /// <summary>
    /// Called when [network added].
    /// </summary>
    static private void OnNetworkAdded(System.Net.IPAddress ip, int index)
    {
      lock (THREAD_SAFE_SYNCHRONIZATION)
      {
        // Properties are rebuilt because URLBase embeds the current IP, which may have changed
        // with the new address.
        UPNP_DEVICE.RefreshReceivingSockets(CreateDeviceProperties());
        UPNP_STACK_STARTED = true;
      }

    }

    /// <summary>
    /// Called when [network removed].
    /// </summary>
    static private void OnNetworkRemoved(System.Net.IPAddress ip, bool totallyDisconnected)
    {
      lock (THREAD_SAFE_SYNCHRONIZATION)
      {
        // Removal refreshes the same way as an addition; the removed IP and the
        // totallyDisconnected flag are not used.
        UPNP_DEVICE.RefreshReceivingSockets(CreateDeviceProperties());
        UPNP_STACK_STARTED = true;
      }
    }

    /// <summary>
    /// Stops the UPnP stack. No more UPnP http server and discovery messages
    /// </summary>
    public static void Stop()
    {
      // Only one thread can access the shared Resource at a time
      lock (THREAD_SAFE_SYNCHRONIZATION)
      {
        // thow error on calling stop on not started upnp cp
        if (!IS_STARTED) throw new InvalidOperationException("DiscoveryHost has not been started.");
        NETWORK_CHANGE_DETECTOR.OnNetworkAdded -= OnNetworkAdded;
        NETWORK_CHANGE_DETECTOR.OnNetworkRemoved -= OnNetworkRemoved;

        // The sensor is disposed once stopped; a later Start creates a new one.
        NETWORK_CHANGE_DETECTOR.Dispose();
        NETWORK_CHANGE_DETECTOR = null;

        // Stop on the device runs only if its start completed; if UPNP_DEVICE.Start threw,
        // IS_STARTED is still true but this flag is false.
        if (UPNP_STACK_STARTED)
        {
          UPNP_DEVICE.Stop(true);
        }

        IS_STARTED = false;
        UPNP_STACK_STARTED = false;
      }
    }
  }
}
