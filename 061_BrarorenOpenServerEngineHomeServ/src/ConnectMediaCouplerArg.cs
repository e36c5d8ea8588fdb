using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Represents the concept of an argument for connecting or disconnecting a Media Coupler.
    /// </summary>
    public class ConnectMediaCouplerArg
    {
        /// <summary>
        /// Backing store for <see cref="FieldBusName"/>.
        /// </summary>
        FieldBusType m_FieldBusName;

        /// <summary>
        /// Backing store for <see cref="Connect"/>.
        /// </summary>
        bool m_Connect;

        #region Ctor
        /// <summary>
        /// Initializes a new instance of <see cref="ConnectMediaCouplerArg"/>
        /// </summary>
        /// <param name="fieldBusName"><see cref="FieldBusName"/></param>
        /// <param name="connect"><see cref="Connect"/></param>
        public ConnectMediaCouplerArg(FieldBusType fieldBusName, bool connect)
        {
            // Both values are fixed at construction and exposed read-only, so an argument cannot
            // switch between connect and disconnect after it is made.
            m_FieldBusName = fieldBusName;
            m_Connect = connect;
        }
        #endregion // Ctor

        #region Properties
        /// <summary>
        /// Gets the type of IPHC Media Coupler to connect or to disconnect if supported.
        /// </summary>
        public FieldBusType FieldBusName
        {
            // Holds a field-bus type value despite its name; the coupler is picked by bus type
            // only.
            get { return m_FieldBusName; }
        }

        /// <summary>
        /// gets true to connect the Media Coupler, false to disconnect.
        /// </summary>
        public bool Connect
        {
            // True asks for the coupler to connect, false asks for it to disconnect.
            get { return m_Connect; }
        }
        #endregion // Properties
    }
}
