using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract electrical power device.
    /// </summary>
    public abstract class AElectricalPower : ABasicDevice, IElectricalPower
    {
        #region Fields
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Metadata cost threshold
        /// </summary>
        private const String THRESHOLD_METADATA = "MaximumDevisePerDayValue";

        /// <summary>
        /// The power
        /// </summary>
        protected double m_Power = Double.NaN;

        /// <summary>
        /// The m_ reading mode
        /// </summary>
        protected ReadingMode m_ReadingMode;

        /// <summary>
        /// The cost threshold
        /// </summary>
        protected Double m_CostThreshold;

        /// <summary>
        /// The current tariff cost
        /// </summary>
        protected Double m_CurrentTariffCost;
        /// <summary>
        /// The threshold status
        /// </summary>
        private Boolean m_ThresoldStatus;
        /// <summary>
        /// The instant cost
        /// </summary>
        private double m_InstantCost;
        /// <summary>
        /// The tariff
        /// </summary>
        protected byte m_Tariff;
        /// <summary>
        /// The subscription id
        /// </summary>
        protected int m_SubscriptionId = -1;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Gets or sets the power.
        /// </summary>
        /// <value>
        /// The power.
        /// </value>
        public virtual double Power
        {
            get
            {
                return m_Power;
            }

            set
            {

                // Rounding to two decimals before comparing means changes smaller than 0.005 are
                // not published. For example, 1234.567 is stored as 1234.57, and a later 1234.5701
                // counts as no change.
                double rounded = Math.Round(value, 2);
                // The field starts as NaN, and NaN != x is always true, so the first value
                // assigned is always published.
                if (m_Power != rounded)
                {
                    m_Power = rounded;

                    // The published property set is updated only when the rounded value differs.
                    // Derived values such as InstantCost are not recomputed here, only in
                    // UpdateTariff.
                    m_Properties.ModifyPropertyValue(ABasicDevice.POWER, m_Power);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(System.DateTime.Now + " ####Event AElectricalPower Power change : " + m_Power + " urn : " + this.Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the reading mode.
        /// </summary>
        /// <value>
        /// The reading mode.
        /// </value>
        public virtual ReadingMode ReadingMode
        {
            get
            {
                return m_ReadingMode;
            }

            set
            {
                if (m_ReadingMode != value)
                {
                    m_ReadingMode = value;
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(System.DateTime.Now + " ####Event AElectricalPower ReadingMode change : " + m_ReadingMode + " urn : " + this.Urn);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the thresold status.
        /// </summary>
        /// <value>
        /// The thresold status.
        /// </value>
        public virtual Boolean ThresoldStatus
        {
            get
            {
                return m_ThresoldStatus;
            }
            set
            {
                if (m_ThresoldStatus != value)
                {
                    m_ThresoldStatus = value;
                    // The property set records the change under FLOWTHRESHOLDSTATUS, but the alarm
                    // event below is raised under POWERTHRESHOLDSTATUS. Anything listening for one
                    // key will not see the other.
                    m_Properties.ModifyPropertyValue(ABasicDevice.FLOWTHRESHOLDSTATUS, m_ThresoldStatus);
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(System.DateTime.Now + " ####Event AElectricalPower ThresoldStatus change : " + m_ThresoldStatus + " urn : " + this.Urn);
                    }
                    // The alarm event fires only on a transition, so holding above the threshold
                    // raises it once, not on every check.
                    FirePropertyChangedEvent(ABasicDevice.POWERTHRESHOLDSTATUS, m_ThresoldStatus, FieldBusMessageType.Period);
                }
            }
        }
        /// <summary>
        /// Gets or sets the instant cost.
        /// </summary>
        /// <value>
        /// The instant cost.
        /// </value>
        public double InstantCost
        {
            get
            {
                return m_InstantCost;
            }

            set
            {

                // The stored cost is the absolute rounded value, so a negative power reading (for
                // example, export) still gives a positive cost. For example, -1.234 becomes 1.23.
                double rounded = Math.Abs(Math.Round(value, 2));
                if (m_InstantCost != rounded)
                {
                    m_InstantCost = rounded;

                    m_Properties.ModifyPropertyValue("InstantCost", m_InstantCost);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(System.DateTime.Now + " ####Event AElectricalPower InstantCost change : " + m_InstantCost + " urn : " + this.Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the electrical tariff.
        /// </summary>
        /// <value>
        /// The electrical tariff.
        /// </value>
        public virtual byte Tariff
        {
            get
            {
                return m_Tariff;
            }
            set
            {
                if (m_Tariff != value)
                {
                    m_Tariff = value;
                    // The raw byte is published here, while the log below uses a logger member
                    // that this class does not declare.
                    m_Properties.ModifyPropertyValue("Tariff", value);

                    //Debug
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(System.DateTime.Now + " ####Event AElectricalPower Tariff change : " + m_Tariff + " urn : " + this.Urn);
                    }
                }

            }
        }

        /// <summary>
        /// Gets the current tariff id.
        /// </summary>
        /// <value>
        /// The current tariff id.
        /// </value>
        public int CurrentTariffId { get; private set; }

        /// <summary>
        /// Gets the current tariff cost.
        /// </summary>
        /// <value>
        /// The current tariff cost.
        /// </value>
        public double CurrentTariffCost
        {
            get
            {
                return m_CurrentTariffCost;
            }
            private set
            {
                m_CurrentTariffCost = value;
            }
        }

        /// <summary>
        /// Gets or sets the tariffs bo liste.
        /// </summary>
        /// <value>
        /// The tariffs bo.
        /// </value>
        public List<TariffBO> TariffsBO { get; set; }

        /// <summary>
        /// Gets or sets the subscription identifier.
        /// </summary>
        /// <value>
        /// The subscription identifier.
        /// </value>
        public Int32 SubscriptionId
        {
            get
            {
                return this.m_SubscriptionId;
            }

            set
            {
                this.m_SubscriptionId = value;
            }


        }

        /// <summary>
        /// Gets the type of the electrical.
        /// </summary>
        /// <value>
        /// The type of the electrical.
        /// </value>
        public MeasureDataType ElectricalType
        {
            get { return MeasureDataType.ElectricalConsomation; }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AElectricalPower" /> class.
        /// </summary>
        /// <param name="deviceId">The device unique identifier.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="xmlDoc">The XML document.</param>
        protected AElectricalPower(int deviceId, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceId, urn, friendlyName)
        {
            // The reading mode and the cost threshold are loaded before the base class or a
            // subclass sets any tariff, so the first threshold check already uses the configured
            // limit.
            this.ReadMetadataValues
                (xmlDoc);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AElectricalPower" /> class.
        /// </summary>
        /// <param name="deviceId">The device unique identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="xmlDoc">The XML document.</param>
        protected AElectricalPower(int deviceId, string friendlyName, XmlDocument xmlDoc)
            : base(deviceId, friendlyName)
        {
            this.ReadMetadataValues(xmlDoc);
        }
        #endregion Constructors

        #region Methods

        #region ABasicDevice members
        /// <summary>
        /// Tests the device.
        /// </summary>
        public override void TestDevice()
        {
            DynamicBoost();
        }

        /// <summary>
        /// Refreshes the costs for last24.
        /// </summary>
        /// <param name="subscription">The subscription.</param>
        public void RefreshCostsForLast24(SubscriptionBOV2 subscription)
        {
        }

        /// <summary>
        /// Reads the metadata values.
        /// </summary>
        /// <param name="xmlDoc">The XML document.</param>
        protected void ReadMetadataValues(XmlDocument xmlDoc)
        {
            try
            {
                // Every "Parameter" element anywhere in the document is scanned, not only direct
                // children. The last matching id wins when one appears more than once.
                XmlNodeList xnlIdentifier = xmlDoc.GetElementsByTagName("Parameter");

                if (xnlIdentifier.Count > 0)
                {
                    foreach (XmlNode xnoIdentifier in xnlIdentifier)
                    {
                        // ReadingMode
                        if (xnoIdentifier.Attributes != null && xnoIdentifier.Attributes["id"] != null && xnoIdentifier.Attributes["id"].Value == "ReadingMode")
                        {
                            XmlElement value = xnoIdentifier["Value"];
                            if (value != null)
                            {
                                // The parse is case-sensitive. An unknown or empty name throws,
                                // and the catch below resets both the mode and the threshold.
                                ReadingMode readingModeParse = (ReadingMode)(Enum.Parse(typeof(ReadingMode), value.InnerText, false));
                                this.m_ReadingMode = readingModeParse;
                            }
                        }
                        //CostThreshold
                        else if (xnoIdentifier.Attributes != null && xnoIdentifier.Attributes["id"] != null && xnoIdentifier.Attributes["id"].Value == THRESHOLD_METADATA)
                        {
                            XmlElement value = xnoIdentifier["Value"];
                            if (value != null)
                            {
                                // The invariant culture is used so that a decimal point is read
                                // the same way on any server locale. A comma-decimal value throws
                                // and falls through to the catch.
                                this.m_CostThreshold = double.Parse(value.InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
                            }
                        }
                    }
                }
                else
                {
                    // When there are no Parameter elements, Cost mode is the default and the
                    // threshold keeps its zero default.
                    this.m_ReadingMode = ReadingMode.Cost;
                }
            }

            catch (Exception except)
            {
                LOGGER.Error("AElectricalPower ReadReadingMode", except);
                // If any parameter fails, all of them are reset. A good ReadingMode is discarded
                // when the threshold is bad.
                this.m_ReadingMode = ReadingMode.Cost;
                this.m_CostThreshold = 0;
            }
        }

        #region Commands

        /// <summary>
        /// Dynamics the boost.
        /// </summary>
        [DeviceAction("DynamicBoost")]
        public virtual void DynamicBoost()
        {
        }
        #endregion Commands
        #endregion ABasicDevice members


        /// <summary>
        /// Gets the electrical power.
        /// </summary>
        /// <returns></returns>
        public Double GetElectricalPower()
        {
            return this.m_Power;
        }


        /// <summary>
        /// Gets the thresold status.
        /// </summary>
        /// <returns></returns>
        public Boolean GetThresholdStatus()
        {
            return this.m_ThresoldStatus;
        }

        /// <summary>
        /// Gets the instant cost.
        /// </summary>
        /// <returns></returns>
        public Double GetInstantCost()
        {
            return this.m_InstantCost;
        }

        /// <summary>
        /// Update current cost
        /// </summary>
        protected void ComputeInstantCost()
        {
            // The tariff cost is taken per 1000 power units and projected over 24 hours. For
            // example, a cost of 0.15 at a power of 2000 gives 0.15 / 1000 * 2000 * 24 = 7.2.
            InstantCost = (m_CurrentTariffCost / 1000) * this.m_Power * 24;
        }

        /// <summary>
        /// Calcul thresold status
        /// </summary>
        protected void CheckThresholdSate()
        {
            // This reads the rounded absolute cost. With the default threshold of 0, any nonzero
            // cost raises the alarm, and the comparison is strict, so a cost equal to the
            // threshold does not.
            ThresoldStatus = InstantCost > m_CostThreshold;
        }


        /// <summary>
        /// Update electrical power with currenttariff cost and id
        /// </summary>
        /// <param name="tariffId"></param>
        /// <param name="tariffCost"></param>
        public void UpdateTariff(Int32 tariffId, Double tariffCost)
        {
            // The cost must be stored before ComputeInstantCost runs, and the cost must be
            // computed before the threshold check, or the alarm compares against a stale value.
            this.CurrentTariffId = tariffId;
            this.CurrentTariffCost = tariffCost;
            this.ComputeInstantCost();
            this.CheckThresholdSate();

            // Cost and alarm are updated even when no tariff list is loaded. Only the published
            // Tariff byte depends on the list.
            if (TariffsBO == null) return;
            var tariff = TariffsBO.FirstOrDefault(t => t.ID == tariffId);
            if (tariff != null)
            {
                // Convert.ToByte throws OverflowException when DeviceTariffId is outside 0 to 255.
                // It runs after the cost update, so the cost is already applied.
                this.Tariff = Convert.ToByte(tariff.DeviceTariffId);
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        public void SaveData()
        {
        }

        /// <summary>
        /// Reads the data.
        /// </summary>
        public void ReadData()
        {
        }

        /// <summary>
        /// Raises the e E_ nergy event.
        /// </summary>
        public void FireEnergyEvent()
        {
        }

        /// <summary>
        /// Resets the24 energy field.
        /// </summary>
        public void Reset24EnergyField()
        {
        }

        /// <summary>
        /// Sets the metadata.
        /// </summary>
        public override void SetMetadata(String metadataId, String metadataValue)
        {
            // call basic method.
            #region from ABasicDevice
            base.SetMetadata(metadataId, metadataValue);
            #endregion //from ABasicDevice

            // The base class handles the metadata first. The threshold here is re-parsed with the
            // invariant culture and rechecked at once, so the alarm reflects the new limit without
            // waiting for a tariff update.
            if (metadataId == THRESHOLD_METADATA)
            {
                this.m_CostThreshold = double.Parse(metadataValue,
                    System.Globalization.NumberFormatInfo.InvariantInfo);
                CheckThresholdSate();
            }
        }
        #endregion Methods

        #region Events
        /// <summary>
        /// Occurs when [tariffs list changed].
        /// </summary>
        public event Action<IBasicDevice, string, List<ElectricalDeviceTariff>> TariffsListChanged;

        /// <summary>
        /// Raises the tariffs list event.
        /// </summary>
        public void FireTariffsListEvent()
        {
            if (TariffsListChanged != null)
            {
                // The tariff list argument is always null here, so handlers must accept a null
                // list.
                TariffsListChanged(this, ENERGY, null);
            }
        }
        #endregion Events

        #region Device Properties
        /// <summary>
        /// Initializes the device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // This snapshots the current property values. Power starts as NaN, so the initial
            // published Power is NaN until the first reading arrives.
            m_Properties = new DeviceProperties(m_Urn, BasicType.ElectricalPower, new Dictionary<string, Object>() {                
                { "InstantCost", InstantCost },
                { "Tariff", Tariff },
                {ABasicDevice.POWER, Power },
                {ABasicDevice.FLOWTHRESHOLDSTATUS,ThresoldStatus}
            },
            new Dictionary<string, String>());
        }
        #endregion
    }
}
