/*
 * Keeps the state of a nine-zone climate selector device and mirrors it into the shared
 * m_Properties store. Each zone has a temperature held in Celsius, an HVAC mode and a zone state.
 * Alongside those sit a power-cut flag, a selector state and an on/off power flag. Most values
 * have two accessors: a read-only one, and an Update or Status one through which new readings are
 * written. When a write actually changes the stored value, it pushes that value into m_Properties
 * under a fixed key such as TemperatureZ1. InitializeDeviceProperties seeds the store with all of
 * those keys, so the names used there and in the setters must match. The display unit is read from
 * the device's XML parameters during construction, and temperatures are converted to it and
 * rounded only when published, never when stored.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Braroren.Open.Common.Enumerations;
    using Server.Devices.AbstractDevices.ADataContract;
    using Server.Devices.AbstractDevices.AServicesInterfaces;
    using Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Server.Devices.AbstractDevices.ADevices.Attributes;
    using log4net;
    using Braroren.Framework.Validators.UnitsConverter;

    /// <summary>
    /// Concrete selectors derive from this class; the zone Update and Status setters are public and
    /// non-virtual, while the read-only zone getters and the power, unit and state members are
    /// virtual and can be overridden.
    /// </summary>
    public abstract  class AGlobalModeSelector:ABasicDevice,IGlobalModeSelector
    {
        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
     
        /// <summary>
        /// Raised only through FireSwitchPowerStatusEvent; changing the power flag through
        /// SetTarget, Toggle, Powerstate or PowerStateTarget does not raise it in this class.
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;

        
        /// <summary>
        /// Raw zone temperatures in Celsius as last written, NaN until a first reading arrives; the
        /// published copies are derived from these by GetTemperature, so these fields are never
        /// rewritten when the unit changes.
        /// </summary>
        protected double m_TemperatureZ1 = Double.NaN;

        protected double m_TemperatureZ2 = Double.NaN;

        protected double m_TemperatureZ3 = Double.NaN;

        protected double m_TemperatureZ4 = Double.NaN;

        protected double m_TemperatureZ5 = Double.NaN;

        protected double m_TemperatureZ6 = Double.NaN;

        protected double m_TemperatureZ7 = Double.NaN;

        protected double m_TemperatureZ8 = Double.NaN;

        protected double m_TemperatureZ9 = Double.NaN;



        /// <summary>
        /// Each zone's HVAC mode starts as Auto and stays so until a StatusHVACMode setter writes a
        /// different value.
        /// </summary>
        protected HVACMode m_HvacModeZ1 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ2 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ3 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ4 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ5 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ6 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ7 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ8 = HVACMode.Auto;

        protected HVACMode m_HvacModeZ9 = HVACMode.Auto;



        /// <summary>
        /// Zone states have no initializer, so they start at their type's default value and are
        /// seeded into the store as such by InitializeDeviceProperties.
        /// </summary>
        protected ZoneState m_ZoneStateZ1;
      
        protected ZoneState m_ZoneStateZ2;

        protected ZoneState m_ZoneStateZ3;

        protected ZoneState m_ZoneStateZ4;
       
        protected ZoneState m_ZoneStateZ5;

        protected ZoneState m_ZoneStateZ6;

        protected ZoneState m_ZoneStateZ7;

        protected ZoneState m_ZoneStateZ8;

        protected ZoneState m_ZoneStateZ9;

       

        /// <summary>
        /// Target unit for every published temperature; Celsius by default and also the fallback
        /// whenever the XML parameters cannot be read.
        /// </summary>
        protected TemperatureUnits m_Units=TemperatureUnits.Celsius;

        /// <summary>
        /// Backs both PowerCut and PowerCutStateUpdate; only PowerCutStateUpdate publishes a change
        /// to the store.
        /// </summary>
        protected bool m_PowerCutState;

        /// <summary>
        /// Backs SystemState and SystemStateUpdate in the same split way: plain store versus store
        /// and publish.
        /// </summary>
        protected SelectorState m_SystemState;
        /// <summary>
        /// Single flag behind Powerstate, PowerStateTarget, GetTarget and GetStatus, so in this
        /// class the requested target and the reported status are always the same value.
        /// </summary>
        protected bool m_Powerstate = false;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected AGlobalModeSelector(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            // The two constructors differ only in whether a urn is passed to the base; each then
            // reads the display unit from the same kind of XML document.
            ReadTemperatureUnit(xmlDoc);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected AGlobalModeSelector(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            // A null or malformed document does not stop construction: ReadTemperatureUnit catches
            // the failure, logs it and falls back to Celsius.
            ReadTemperatureUnit(xmlDoc);
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Scans every Parameter element whose id attribute is TemperatureUnit and parses the text
        /// of its Value child as a TemperatureUnits name, for example
        /// &lt;Value&gt;Celsius&lt;/Value&gt;. If several match, each one is applied in turn and
        /// the last one wins. If Parameter elements exist but none has that id, the current unit is
        /// left unchanged, which after construction is the Celsius field default.
        /// </summary>
        protected void ReadTemperatureUnit(XmlDocument xmlDoc)
        {

            try
            {
                   // GetElementsByTagName matches Parameter elements at any depth of the document,
                   // not only direct children of the root; an empty result takes the else branch
                   // below.
                   XmlNodeList parametersList=xmlDoc.GetElementsByTagName("Parameter");

                    if (parametersList != null && parametersList.Count > 0)
                    {
                        foreach (XmlNode node in parametersList)
                        {
                            // Parameter elements without an id attribute are skipped, because the
                            // attribute indexer yields null for a missing name rather than
                            // throwing.
                            if (node.Attributes["id"] != null)
                            {
                                if (node.Attributes["id"].Value == "TemperatureUnit")
                                {
                                    // Enum.Parse is case-sensitive in this overload and throws on
                                    // an unknown name, and node["Value"] is null when the Value
                                    // child is missing; both failures land in the catch and give
                                    // Celsius.
                                    TemperatureUnits temperatureUnit = (TemperatureUnits)Enum.Parse(typeof(TemperatureUnits), node["Value"].InnerText);
                                    // Assigning through the property rather than the field means a
                                    // real change republishes the unit and all nine temperatures,
                                    // while assigning the unit already in force sends nothing.
                                    TemperatureUnit = temperatureUnit;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No Parameter elements at all: Celsius is set explicitly; since the field
                        // already defaults to Celsius, this is a no-op on a fresh instance.
                        TemperatureUnit = TemperatureUnits.Celsius;
                    }
            }
            catch (Exception ex)
            {
                // Any exception in the lookup, including one from a null document, is logged at
                // error level and swallowed so the device can still be constructed.
                logger.Error("ATemperatureSensor ReadTemperatureUnit", ex);
                TemperatureUnit = TemperatureUnits.Celsius;
            }
        }
        /// <summary>
        /// Retrieves the temperature
        /// </summary>
        /// <returns>Temperature value</returns>
        public double GetTemperature(double temp)
        {
            // Stored readings are Celsius, and the converter maps them to the unit in m_Units. The
            // cast from TemperatureUnits to the converter's TemperatureUnit type goes by
            // underlying number, not by name, so the two enums' values have to line up. Math.Round
            // then keeps one decimal with round-half-to-even, so a converted 70.25 becomes 70.2
            // while 70.75 becomes 70.8.
            return Math.Round(TemperatureConverter.ConvertCelsiusTemperature(temp, (TemperatureUnit)m_Units), 1);
        }


    

        /// <summary>
        /// Virtual so derived devices can intercept unit changes; its setter is the one place that
        /// republishes every zone temperature at once.
        /// </summary>
        public virtual TemperatureUnits TemperatureUnit
        {
            get
            {
                return m_Units;
            }

            set
            {
                // Identical units are ignored, so re-reading a configuration with the same unit
                // causes no property traffic.
                if (m_Units != value)
                {
                    // The field must change before the conversions below because GetTemperature
                    // reads m_Units; reversing the order would publish nine values in the old unit
                    // under the new unit label.
                    m_Units = value;
                    // Each value is converted from the untouched Celsius field, so switching units
                    // back and forth never compounds rounding: only the published copy is rounded,
                    // every time from the same raw reading.
                    double z1 = GetTemperature(m_TemperatureZ1);
                    double z2 = GetTemperature(m_TemperatureZ2);
                    double z3 = GetTemperature(m_TemperatureZ3);
                    double z4 = GetTemperature(m_TemperatureZ4);
                    double z5 = GetTemperature(m_TemperatureZ5);
                    double z6 = GetTemperature(m_TemperatureZ6);
                    double z7 = GetTemperature(m_TemperatureZ7);
                    double z8 = GetTemperature(m_TemperatureZ8);
                    double z9 = GetTemperature(m_TemperatureZ9);
                    // The unit and all nine converted temperatures are sent in one
                    // ModifyPropertyValues batch instead of ten single updates, under the same
                    // keys the per-zone setters use.
                    m_Properties.ModifyPropertyValues(new Dictionary<string, object>() { { "TemperatureUnit", m_Units },
                                                                                         { "TemperatureZ1", z1 },
                                                                                         { "TemperatureZ2", z2 },
                                                                                         { "TemperatureZ3", z3 },
                                                                                         { "TemperatureZ4", z4 },
                                                                                         { "TemperatureZ5", z5 },
                                                                                         { "TemperatureZ6", z6 },
                                                                                         { "TemperatureZ7", z7 },
                                                                                         { "TemperatureZ8", z8 },
                                                                                         { "TemperatureZ9", z9 }});
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ1
        {
            // Returns the raw Celsius value, not the converted and rounded value that was
            // published; a derived class may override this getter.
            get
            {
                return m_TemperatureZ1;
            }
        }

        /// <summary>
        /// Gets and Sets the current temperature value
        /// </summary>
        public double TemperatureUpdateZ1
        {
            get
            {
                return m_TemperatureZ1;
            }

            set
            {
                // Comparison is on raw Celsius values; because NaN is never equal to anything,
                // writing NaN while the field already holds NaN still counts as a change and
                // republishes.
                if (m_TemperatureZ1 != value)
                {
                    m_TemperatureZ1 = value;
                    // Only the converted, one-decimal copy goes to the store while the field keeps
                    // full precision; a converted value of 21.37 is published as 21.4 but 21.37
                    // stays stored.
                    double temperature = GetTemperature(m_TemperatureZ1);
                    m_Properties.ModifyPropertyValue("TemperatureZ1", temperature);
                    // The IsDebugEnabled guard avoids building the message string when debug
                    // logging is off; the message carries the raw Celsius value, not the published
                    // one.
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ1
                                    + " urn " + Urn);
                    }
                }
            }
        }


        /// <summary>
        /// Read-only view of the zone 1 mode; new modes are written through StatusHVACModeZ1.
        /// </summary>
        public virtual HVACMode HvacModeZ1
        {
            get
            {
                return m_HvacModeZ1;
            }
          
        }

        public HVACMode StatusHVACModeZ1
        {
            get
            {
                return m_HvacModeZ1;
            }
            set
            {
                // An unchanged mode is not republished, so repeated identical status reports cause
                // no store updates and no log lines.
                if (m_HvacModeZ1 != value)
                {
                    m_HvacModeZ1 = value;
                    // Modes go to the store as the enum value itself, with no conversion, under
                    // the HvacModeZ1 key.
                    m_Properties.ModifyPropertyValue("HvacModeZ1", m_HvacModeZ1);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ1
                                    + " urn " + Urn);
                    }
                }
            }
        }


        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ1
        {
            get
            {
                return m_ZoneStateZ1;
            }
           
        }

        /// <summary>
        /// Write side of the zone 1 state, following the same change-check, publish and debug-log
        /// sequence as StatusHVACModeZ1 but under the ZoneStateZ1 key.
        /// </summary>
        public ZoneState ZoneStateUpdateZ1
        {
            get
            {
                return m_ZoneStateZ1;
            }
            set
            {
                // Only a value that differs from the stored one by ZoneState's != reaches the
                // store.
                if (m_ZoneStateZ1 != value)
                {
                    m_ZoneStateZ1 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ1", m_ZoneStateZ1);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ1
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ2
        {
            get
            {
                // Like every zone temperature getter, this returns raw Celsius, so comparing it
                // with the published TemperatureZ2 property in a non-Celsius unit shows different
                // numbers.
                return m_TemperatureZ2;
            }

           
        }

        /// <summary>
        /// Same sequence as zone 1 under the TemperatureZ2 key: store the raw value, convert and
        /// round a copy with the current unit, publish the copy, log at debug level.
        /// </summary>
        public double TemperatureUpdateZ2
        {
            get
            {
                return m_TemperatureZ2;
            }
            set
            {
                if (m_TemperatureZ2 != value)
                {
                    m_TemperatureZ2 = value;
                    double temperature = GetTemperature(m_TemperatureZ2);
                    // The key text here must match the TemperatureZ2 entry seeded in
                    // InitializeDeviceProperties and the one in the TemperatureUnit batch, or
                    // updates and unit changes would address different entries.
                    m_Properties.ModifyPropertyValue("TemperatureZ2", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ2
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ2
        {
            get
            {
                return m_HvacModeZ2;
            }
           
        }


        /// <summary>
        /// Zone 2 mode writes are published under HvacModeZ2 only when the mode actually changes.
        /// </summary>
        public HVACMode StatusHVACModeZ2
        {
            get
            {
                return m_HvacModeZ2;
            }
            set
            {
                if (m_HvacModeZ2 != value)
                {
                    m_HvacModeZ2 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ2", m_HvacModeZ2);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ2
                                    + " urn " + Urn);
                    }
                }
            }
        }



        public virtual  ZoneState ZoneStateZ2
        {
            get
            {
                return m_ZoneStateZ2;
            }
           
        }

        /// <summary>
        /// Zone 2 state writes are published under ZoneStateZ2 only when the state actually
        /// changes.
        /// </summary>
        public ZoneState ZoneStateUpdateZ2
        {
            get
            {
                return m_ZoneStateZ2;
            }
            set
            {
                if (m_ZoneStateZ2 != value)
                {
                    m_ZoneStateZ2 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ2", m_ZoneStateZ2);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ2
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ3
        {
            get
            {
                return m_TemperatureZ3;
            }

           
        }

        /// <summary>
        /// Zone 3 temperature writes follow the zone 1 pattern under the TemperatureZ3 key.
        /// </summary>
        public double TemperatureUpdateZ3
        {
            get
            {
                return m_TemperatureZ3;
            }
            set
            {
                if (m_TemperatureZ3 != value)
                {
                    m_TemperatureZ3 = value;
                    // GetTemperature reads the unit in force at the moment of this write; a later
                    // unit change re-derives this zone's published value from the stored field.
                    double temperature = GetTemperature(m_TemperatureZ3);
                    m_Properties.ModifyPropertyValue("TemperatureZ3", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ3
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ3
        {
            get
            {
                return m_HvacModeZ3;
            }
         
        }


        /// <summary>
        /// Zone 3 mode writes are published under HvacModeZ3 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ3
        {
            get
            {
                return m_HvacModeZ3;
            }
            set
            {
                if (m_HvacModeZ3 != value)
                {
                    m_HvacModeZ3 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ3", m_HvacModeZ3);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ3
                                    + " urn " + Urn);
                    }
                }
            }
        }


        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ3
        {
            get
            {
                return m_ZoneStateZ3;
            }
           
        }

        /// <summary>
        /// Zone 3 state writes are published under ZoneStateZ3 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ3
        {
            get
            {
                return m_ZoneStateZ3;
            }
            set
            {
                if (m_ZoneStateZ3 != value)
                {
                    m_ZoneStateZ3 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ3", m_ZoneStateZ3);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ3
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ4
        {
            get
            {
                return m_TemperatureZ4;
            }

           
        }

        /// <summary>
        /// Zone 4 temperature writes follow the zone 1 pattern under the TemperatureZ4 key.
        /// </summary>
        public double TemperatureUpdateZ4
        {
            get
            {
                return m_TemperatureZ4;
            }
            set
            {
                // A repeat of the same non-NaN reading is dropped here, before conversion, so
                // nothing is published and nothing is logged.
                if (m_TemperatureZ4 != value)
                {
                    m_TemperatureZ4 = value;
                    double temperature = GetTemperature(m_TemperatureZ4);
                    m_Properties.ModifyPropertyValue("TemperatureZ4", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ4
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ4
        {
            get
            {
                return m_HvacModeZ4;
            }
           
        }
 
        /// <summary>
        /// Zone 4 mode writes are published under HvacModeZ4 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ4
        {
            get
            {
                return m_HvacModeZ4;
            }
            set
            {
                if (m_HvacModeZ4 != value)
                {
                    m_HvacModeZ4 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ4", m_HvacModeZ4);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ4
                                    + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ4
        {
            get
            {
                return m_ZoneStateZ4;
            }
           
        }

        /// <summary>
        /// Zone 4 state writes are published under ZoneStateZ4 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ4
        {
            get
            {
                return m_ZoneStateZ4;
            }
            set
            {
                if (m_ZoneStateZ4 != value)
                {
                    m_ZoneStateZ4 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ4", m_ZoneStateZ4);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ4
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ5
        {
            get
            {
                return m_TemperatureZ5;
            }

           
        }

        /// <summary>
        /// Zone 5 temperature writes follow the zone 1 pattern under the TemperatureZ5 key.
        /// </summary>
        public double TemperatureUpdateZ5
        {
            get
            {
                return m_TemperatureZ5;
            }
            set
            {
                if (m_TemperatureZ5 != value)
                {
                    m_TemperatureZ5 = value;
                    double temperature = GetTemperature(m_TemperatureZ5);
                    // Publishes one key only; unlike a unit change, a single reading never touches
                    // the other zones' entries.
                    m_Properties.ModifyPropertyValue("TemperatureZ5", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ5
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ5
        {
            get
            {
                return m_HvacModeZ5;
            }
           
        }


        /// <summary>
        /// Zone 5 mode writes are published under HvacModeZ5 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ5
        {
            get
            {
                return m_HvacModeZ5;
            }
            set
            {
                if (m_HvacModeZ5 != value)
                {
                    m_HvacModeZ5 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ5", m_HvacModeZ5);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ5
                                    + " urn " + Urn);
                    }
                }
            }
        }


        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ5
        {
            get
            {
                return m_ZoneStateZ5;
            }
          
        }

        /// <summary>
        /// Zone 5 state writes are published under ZoneStateZ5 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ5
        {
            get
            {
                return m_ZoneStateZ5;
            }
            set
            {
                if (m_ZoneStateZ5 != value)
                {
                    m_ZoneStateZ5 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ5", m_ZoneStateZ5);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ5
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ6
        {
            get
            {
                return m_TemperatureZ6;
            }

        }

        /// <summary>
        /// Zone 6 temperature writes follow the zone 1 pattern under the TemperatureZ6 key.
        /// </summary>
        public double TemperatureUpdateZ6
        {
            get
            {
                return m_TemperatureZ6;
            }
            set
            {
                if (m_TemperatureZ6 != value)
                {
                    m_TemperatureZ6 = value;
                    double temperature = GetTemperature(m_TemperatureZ6);
                    m_Properties.ModifyPropertyValue("TemperatureZ6", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ6
                                    + " urn " + Urn);
                    }
                }
            }
        }



        public virtual HVACMode HvacModeZ6
        {
            get
            {
                return m_HvacModeZ6;
            }
          
        }


        /// <summary>
        /// Zone 6 mode writes are published under HvacModeZ6 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ6
        {
            get
            {
                return m_HvacModeZ6;
            }
            set
            {
                if (m_HvacModeZ6 != value)
                {
                    m_HvacModeZ6 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ6", m_HvacModeZ6);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ6
                                    + " urn " + Urn);
                    }
                }
            }
        }


        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ6
        {
            get
            {
                return m_ZoneStateZ6;
            }
           
        }

        /// <summary>
        /// Zone 6 state writes are published under ZoneStateZ6 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ6
        {
            get
            {
                return m_ZoneStateZ6;
            }
            set
            {
                if (m_ZoneStateZ6 != value)
                {
                    m_ZoneStateZ6 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ6", m_ZoneStateZ6);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ6
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ7
        {
            get
            {
                return m_TemperatureZ7;
            }

           
        }

        /// <summary>
        /// Zone 7 temperature writes follow the zone 1 pattern under the TemperatureZ7 key.
        /// </summary>
        public double TemperatureUpdateZ7
        {
            get
            {
                return m_TemperatureZ7;
            }
            set
            {
                if (m_TemperatureZ7 != value)
                {
                    m_TemperatureZ7 = value;
                    double temperature = GetTemperature(m_TemperatureZ7);
                    m_Properties.ModifyPropertyValue("TemperatureZ7", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ7
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ7
        {
            get
            {
                return m_HvacModeZ7;
            }
          
        }

        /// <summary>
        /// Zone 7 mode writes are published under HvacModeZ7 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ7
        {
            get
            {
                return m_HvacModeZ7;
            }
            set
            {
                if (m_HvacModeZ7 != value)
                {
                    m_HvacModeZ7 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ7", m_HvacModeZ7);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ7
                                    + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ7
        {
            get
            {
                return m_ZoneStateZ7;
            }
           
        }

        /// <summary>
        /// Zone 7 state writes are published under ZoneStateZ7 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ7
        {
            get
            {
                return m_ZoneStateZ7;
            }
            set
            {
                if (m_ZoneStateZ7 != value)
                {
                    m_ZoneStateZ7 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ7", m_ZoneStateZ7);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ7
                                    + " urn " + Urn);
                    }
                }
            }
        }




        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ8
        {
            get
            {
                return m_TemperatureZ8;
            }

           
        }

        /// <summary>
        /// Zone 8 temperature writes follow the zone 1 pattern under the TemperatureZ8 key.
        /// </summary>
        public double TemperatureUpdateZ8
        {
            get
            {
                return m_TemperatureZ8;
            }
            set
            {
                if (m_TemperatureZ8 != value)
                {
                    m_TemperatureZ8 = value;
                    double temperature = GetTemperature(m_TemperatureZ8);
                    m_Properties.ModifyPropertyValue("TemperatureZ8", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ8
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ8
        {
            get
            {
                return m_HvacModeZ8;
            }
           
        }

        /// <summary>
        /// Zone 8 mode writes are published under HvacModeZ8 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ8
        {
            get
            {
                return m_HvacModeZ8;
            }
            set
            {
                if (m_HvacModeZ8 != value)
                {
                    m_HvacModeZ8 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ8", m_HvacModeZ8);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ8
                                    + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ8
        {
            get
            {
                return m_ZoneStateZ8;
            }
         
        }

        /// <summary>
        /// Zone 8 state writes are published under ZoneStateZ8 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ8
        {
            get
            {
                return m_ZoneStateZ8;
            }
            set
            {
                if (m_ZoneStateZ8 != value)
                {
                    m_ZoneStateZ8 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ8", m_ZoneStateZ8);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ8
                                    + " urn " + Urn);
                    }
                }
            }
        }



        /// <summary>
        /// Gets the current temperature value
        /// </summary>
        public virtual double TemperatureZ9
        {
            get
            {
                return m_TemperatureZ9;
            }

           
        }

        /// <summary>
        /// Zone 9 temperature writes follow the zone 1 pattern under the TemperatureZ9 key, the
        /// last of the nine entries also refreshed by the TemperatureUnit setter.
        /// </summary>
        public double TemperatureUpdateZ9
        {
            get
            {
                return m_TemperatureZ9;
            }
            set
            {
                if (m_TemperatureZ9 != value)
                {
                    m_TemperatureZ9 = value;
                    double temperature = GetTemperature(m_TemperatureZ9);
                    m_Properties.ModifyPropertyValue("TemperatureZ9", temperature);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_TemperatureZ9
                                    + " urn " + Urn);
                    }
                }
            }
        }


        public virtual HVACMode HvacModeZ9
        {
            get
            {
                return m_HvacModeZ9;
            }
           
        }


        /// <summary>
        /// Zone 9 mode writes are published under HvacModeZ9 when changed.
        /// </summary>
        public HVACMode StatusHVACModeZ9
        {
            get
            {
                return m_HvacModeZ9;
            }
            set
            {
                if (m_HvacModeZ9 != value)
                {
                    m_HvacModeZ9 = value;
                    m_Properties.ModifyPropertyValue("HvacModeZ9", m_HvacModeZ9);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Change " + m_HvacModeZ9
                                    + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Zone state
        /// </summary>
        public virtual  ZoneState ZoneStateZ9
        {
            get
            {
                return m_ZoneStateZ9;
            }
           
        }

        /// <summary>
        /// Zone 9 state writes are published under ZoneStateZ9 when changed.
        /// </summary>
        public ZoneState ZoneStateUpdateZ9
        {
            get
            {
                return m_ZoneStateZ9;
            }
            set
            {
                if (m_ZoneStateZ9 != value)
                {
                    m_ZoneStateZ9 = value;
                    m_Properties.ModifyPropertyValue("ZoneStateZ9", m_ZoneStateZ9);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event GlobalModeSelector Zone state state " + m_ZoneStateZ9
                                    + " urn " + Urn);
                    }
                }
            }
        }


        /// <summary>
        /// Switches the target off and back on in the background to test the device
        /// </summary>
        public override void TestDevice()
        {
            // Returns at once; the off, wait, on cycle runs on a thread-pool thread, so the caller
            // is not blocked for the five seconds.
            System.Threading.ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        private  void TestDeviceThread(object param)
        {
            // Goes through the virtual SetTarget, so a derived override sees both the off and the
            // on switch.
            SetTarget(false);
            // Holds the off state for 5000 ms on the pool thread before switching back.
            System.Threading.Thread.Sleep(5000);
            // The test always ends with the target on, whatever the power flag was before it
            // started.
            SetTarget(true);
        }

        public virtual TemperatureUnits GetTemperatureUnit()
        {
            // Reads the field directly, so it bypasses any override of the TemperatureUnit
            // property.
            return m_Units;
        }

        public virtual Dictionary<int, ZoneStatusDataContract> GetZones()
        {
            // The base version has no zone data and returns a new, empty dictionary on each call;
            // derived selectors can override it to report their zones.
            return new Dictionary<int, ZoneStatusDataContract>();
        }

        #endregion

        public virtual bool PowerCut
        {
            get
            {
                return m_PowerCutState;
            }
            set
            {
                // This setter only stores the flag, with no change check, no publish and no log;
                // PowerCutStateUpdate is the path that informs the store.
                m_PowerCutState = value;
            }
        }

        public virtual bool PowerCutStateUpdate
        {
            get
            {
                return m_PowerCutState;
            }
            set
            {
                if (m_PowerCutState != value)
                {
                    // Publishes under the PowerCutState key only when the flag actually flips, for
                    // example false to true.
                    m_PowerCutState = value;
                    m_Properties.ModifyPropertyValue("PowerCutState", m_PowerCutState);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event PowerCutStateUpdate Change " + value
                                    + " urn " + Urn);
                    }
                }
            }
        }

        public virtual bool GetPowerCutState()
        {
            // Reads the field directly, bypassing any override of the PowerCut getter.
            return m_PowerCutState;
        }

        public virtual SelectorState SystemState
        {
            get
            {
                return m_SystemState;
            }
            set
            {
                // Like PowerCut, this setter only stores the value; SystemStateUpdate is the
                // publishing path.
                m_SystemState = value;
            }
        }

        public virtual SelectorState SystemStateUpdate
        {
            get
            {
                return m_SystemState;
            }
            set
            {
                if (m_SystemState != value)
                {
                    m_SystemState = value;
                    // SYSTEMSTATESTATE is the same key used when seeding the store in
                    // InitializeDeviceProperties, so the two stay paired.
                    m_Properties.ModifyPropertyValue(SYSTEMSTATESTATE, m_SystemState);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###" + "Event SystemStateUpdate Change " + value
                                    + " urn " + Urn);
                    }
                }
            }
        }

        public virtual SelectorState GetSelectorState()
        {
            // Reads the field directly, bypassing any override of the SystemState getter.
            return m_SystemState;
        }
      

        #region ISwitchPowerService Members

        public virtual bool Powerstate
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // Powerstate and PowerStateTarget read and write the same field; neither publishes
                // to the store, logs, or raises SwitchPowerStatusChange.
                m_Powerstate = value;
            }
        }

        public virtual bool PowerStateTarget
        {
            get
            {
                return m_Powerstate;
            }
            set
            {
                // Virtual so a derived device can act on a new target; SetTarget and Toggle both
                // write through this setter.
                m_Powerstate = value;
            }
        }

        public virtual bool GetTarget()
        {
            // GetTarget and GetStatus return the same flag, so the reported status always equals
            // the last requested target here.
            return m_Powerstate;
        }

        [DeviceAction("SetTarget")]
        public virtual void SetTarget(bool target)
        {
            // Writes through the virtual PowerStateTarget rather than the field, so overriding
            // that property hooks every target change made by SetTarget, Toggle and TestDevice.
            PowerStateTarget = target;

        }

        public virtual bool GetStatus()
        {
            return m_Powerstate;
        }

        [DeviceAction("Toggle")]
        public virtual void Toggle()
        {
            // Reads the field rather than the virtual getter, then writes the inverse through the
            // virtual setter; a current false becomes a target of true.
            PowerStateTarget = !m_Powerstate;
        }



        #endregion

        #region Event Handlers

        /// <summary>
        /// Fire Switch Power Status event with new value
        /// </summary>
        /// <param name="status">current status</param>
        public virtual void FireSwitchPowerStatusEvent(bool status)
        {
            // The null check skips the call when no handler is attached; otherwise every attached
            // handler receives the same status value.
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initialize device properties
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Seeds the store with the current values of all 30 keys the setters later modify: the
            // power-cut flag, the selector state, the unit, and nine temperatures, nine modes and
            // nine zone states. Temperatures are seeded converted and rounded exactly as later
            // updates publish them, so a zone without a reading is seeded from its NaN field. The
            // power flag is not part of the store, and the second dictionary passed in is empty.
            m_Properties = new DeviceProperties(m_Urn, BasicType.GlobalModeSelector, new Dictionary<string, object>()
                                                    { { "PowerCutState", m_PowerCutState },
                                                      { SYSTEMSTATESTATE, m_SystemState },
                                                      { "TemperatureUnit", m_Units },
                                                      { "TemperatureZ1", GetTemperature(m_TemperatureZ1) },
                                                      { "TemperatureZ2", GetTemperature(m_TemperatureZ2) },
                                                      { "TemperatureZ3", GetTemperature(m_TemperatureZ3) },
                                                      { "TemperatureZ4", GetTemperature(m_TemperatureZ4) },
                                                      { "TemperatureZ5", GetTemperature(m_TemperatureZ5) },
                                                      { "TemperatureZ6", GetTemperature(m_TemperatureZ6) },
                                                      { "TemperatureZ7", GetTemperature(m_TemperatureZ7) },
                                                      { "TemperatureZ8", GetTemperature(m_TemperatureZ8) },
                                                      { "TemperatureZ9", GetTemperature(m_TemperatureZ9) },
                                                      { "HvacModeZ1", m_HvacModeZ1 },
                                                      { "HvacModeZ2", m_HvacModeZ2 },
                                                      { "HvacModeZ3", m_HvacModeZ3 },
                                                      { "HvacModeZ4", m_HvacModeZ4 },
                                                      { "HvacModeZ5", m_HvacModeZ5 },
                                                      { "HvacModeZ6", m_HvacModeZ6 },
                                                      { "HvacModeZ7", m_HvacModeZ7 },
                                                      { "HvacModeZ8", m_HvacModeZ8 },
                                                      { "HvacModeZ9", m_HvacModeZ9 },
                                                      { "ZoneStateZ1", m_ZoneStateZ1 },
                                                      { "ZoneStateZ2", m_ZoneStateZ2 },
                                                      { "ZoneStateZ3", m_ZoneStateZ3 },
                                                      { "ZoneStateZ4", m_ZoneStateZ4 },
                                                      { "ZoneStateZ5", m_ZoneStateZ5 },
                                                      { "ZoneStateZ6", m_ZoneStateZ6 },
                                                      { "ZoneStateZ7", m_ZoneStateZ7 },
                                                      { "ZoneStateZ8", m_ZoneStateZ8 },
                                                      { "ZoneStateZ9", m_ZoneStateZ9 },
                }, new Dictionary<string, string>());

        }

        #endregion
    }

}
