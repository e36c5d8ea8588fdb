/*
 * Picks and starts a socket host for a home server by reflection. It scans the types in the
 * executing assembly for a DeviceBasicTypeAttribute whose AttributeType equals an interface
 * implemented by the server's runtime type. It builds the first match with the server as the only
 * constructor argument and keeps it with the server's Urn. ServicesStop and Dispose act on that
 * stored host and skip it while it is null.
 */
namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketDeviceHost
{
    using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
    using ADevicesInterfaces = Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using log4net;
    using System;
    using System.Reflection;

    public class HomeServerHive: IDisposable
    {
        private ASocketHost m_homeServerHost;

        public ASocketHost HomeServerHost
        {
            get
            {
                return this.m_homeServerHost;
            }
        }

        private String m_homeServerUrn;

        public String HomeServerUrn
        {
            get
            {
                return this.m_homeServerUrn;
            }
        }

        private static readonly ILog logger = LogManager.GetLogger("Common.CommunicationLayer.Socket");

        public HomeServerHive()
        {
        }


        /// <summary>
        /// Any exception is logged and swallowed, including one from a matched type that has no
        /// constructor taking exactly the runtime type. In that case the host field keeps its
        /// previous value.
        /// </summary>
        public void ServicesStart(ADevicesInterfaces.IHomeServer homeServer)
        {
            try
            {
                // These are the runtime type's interfaces, including ones inherited from base
                // types.
                Type[] interfaceType = homeServer.GetType().GetInterfaces();

                Type[] hostTypes = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();

                foreach (Type hostType in hostTypes)
                {
                    // Passing true also counts attributes declared on base classes of the host
                    // type.
                    DeviceBasicTypeAttribute[] deviceBasicTypeAttributes = (DeviceBasicTypeAttribute[])hostType.GetCustomAttributes(typeof(DeviceBasicTypeAttribute), true);
                    foreach (DeviceBasicTypeAttribute deviceBasicTypeAttribute in deviceBasicTypeAttributes)
                    {
                        foreach (Type interfaceT in interfaceType)
                        {
                            if (deviceBasicTypeAttribute.AttributeType == interfaceT)
                            {
                                // The Urn is set before construction, so a constructor that throws
                                // leaves a new Urn beside an old host.
                                m_homeServerUrn = homeServer.Urn;
                                ConstructorInfo zhkKonsole = hostType.GetConstructor(new Type[] { homeServer.GetType() });
                                this.m_homeServerHost = (ASocketHost)zhkKonsole.Invoke(new object[] { homeServer });
                                // Only the first match is used, and GetTypes gives no guaranteed
                                // order.
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Unable to create home server host", ex);
            }
        }

        public void ServicesStop()
        {
            if (this.m_homeServerHost != null)
            {
                this.m_homeServerHost.StopDeviceHost();
            }
        }

        #region IDisposable Implementation

        protected bool disposed = false;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is ignored, so Terminate runs on either path. The disposed field turns later
        /// calls into no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposeManagedResources)
        {
            // Only dispose once!
            if (!this.disposed)
            {
                if (this.m_homeServerHost != null)
                {
                    this.m_homeServerHost.Terminate();
                }
                this.disposed = true;
            }
        }
        #endregion
    }
}
