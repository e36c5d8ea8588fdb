using System;
using System.Xml;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract electrical tariff device.
    /// </summary>
    public abstract class AElectricalTariff : ABasicDevice, IElectricalTariff
    {
        #region Fields
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// m_ Tariff
        /// </summary>
        protected Byte m_Tariff;

        /// <summary>
        /// NOTARIFFAVALABLE
        /// </summary>
        private const Byte NOTARIFFAVALABLE = 0;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Gets the electrical tariff status.
        /// </summary>
        /// <value>
        /// The electrical tariff.
        /// </value>
        public virtual Byte TariffStatus
        {
            get
            {
                // This reads the same field as Tariff. The status and the target cannot differ in
                // this class.
                return this.m_Tariff;
            }
        }

        /// <summary>
        /// Gets or sets the electrical tariff.
        /// </summary>
        /// <value>
        /// The electrical tariff.
        /// </value>
        public virtual Byte Tariff
        {
            get
            {
                return this.m_Tariff;
            }
            set
            {
                // Only a real change touches the property set, so repeating the same byte
                // publishes nothing.
                if (this.m_Tariff != value)
                {
                    this.m_Tariff = value;
                    // This writes to the shared property set under the same "Tariff" key that
                    // InitializeDeviceProperties registers, so the two must keep that name in
                    // step.
                    m_Properties.ModifyPropertyValue("Tariff", this.m_Tariff);

                    //Debug
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(System.DateTime.Now + " ####Event AElectricalTariff Tariff change : " + m_Tariff + " urn : " + this.Urn);
                    }
                }

            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AElectricalTariff" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="xmlDoc">The XML document.</param>
        protected AElectricalTariff(int deviceID, String urn, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AElectricalTariff" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="xmlDoc">The XML document.</param>
        protected AElectricalTariff(int deviceID, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
        }
        #endregion Constructors

        #region ABasicDevice members
        #region Commands

        /// <summary>
        /// Tests the device.
        /// </summary>
        public override void TestDevice()
        {
            // Nothing to do
        }
        #endregion Commands
        #endregion ABasicDevice members
      
        #region IElectricalState members
        /// <summary>
        /// Gets the electrical tariff.
        /// </summary>
        /// <returns></returns>
        public Byte GetElectricalTariff()
        {
            // The default is 0, the same value as NOTARIFFAVALABLE, so before any update this
            // reads as "no tariff".
            return this.m_Tariff;
        }

        /// <summary>
        /// Sets the electrical tariff.
        /// </summary>
        /// <param name="electricalTariff">[Byte ElectricalTariff] The electrical tariff.</param>
        [DeviceAction("SetElectricalTariff")]
        public virtual void SetElectricalTariff(byte electricalTariff)
        {
        }
        #endregion IElectricalState members

        #region Device Properties
        /// <summary>
        /// Initializes the device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The property set is built from the current Tariff, so a value assigned before this
            // runs is kept as the initial value.
            m_Properties = new DeviceProperties(m_Urn, BasicType.ElectricalTariff, new Dictionary<string, Object>() { { "Tariff", this.Tariff } },
            new Dictionary<string, String>());
        }
        #endregion
       
    }
}
