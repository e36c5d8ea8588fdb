/*
 * Keeps a light sensor's latest luminosity reading and a coarse threshold band derived from it.
 * New readings enter through the LuminosityUpdate setter. It drops unchanged or negative values,
 * stores the reading, derives the band through GetThresholdFromLuminosity and
 * LuminosityThresholdUpdate, and then writes both values into the shared m_Properties dictionary
 * in one call. InitializeDeviceProperties builds that dictionary from the same two fields, while
 * the getters and Get methods only read them. m_Luminosity stays NaN until a first reading is
 * accepted.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;
using System;
using System.Xml;
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// ILuminositySensor Interface.
    /// </summary>
    public abstract class ALuminositySensor : ABasicDevice, ILuminositySensor, ILuminosityIndicationService
    {
        /// <summary>
        /// A useful logger for debugging.
        /// </summary>
        private static readonly ILog logger = LogManager
            .GetLogger("Server.Core.DeviceEngine");
        /// <summary>
        /// Local luminosity indication
        /// </summary>
        protected LuminosityThresholdState m_LuminosityThreshold;
        /// <summary>
        /// Local luminosity 
        /// </summary>
        protected double m_Luminosity = Double.NaN;
        /// <summary>
        /// Constructor of ALuminositySensor Interface.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="urn"></param>
        /// <param name="friendlyName"></param>
        protected ALuminositySensor(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {

        }
        /// <summary>
        /// Constructor of ALuminositySensor Interface.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="friendlyName"></param>
        protected ALuminositySensor(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {

        }
        /// <summary>
        /// Device status routine
        /// </summary>
        public override void TestDevice()
        {
        }
        /// <summary>
        /// Get the luminosity
        /// </summary>
        public virtual double Luminosity
        {
            // Raw reading as last accepted by LuminosityUpdate; NaN until then.
            get { return m_Luminosity; }
        }
        /// <summary>
        /// Get the luminosity threshold state
        /// </summary>
        public virtual LuminosityThresholdState LuminosityThreshold
        {
            get { return m_LuminosityThreshold; }
        }

        /// <summary>
        /// latest responded luminosity state. 
        /// </summary>
        public LuminosityThresholdState LuminosityThresholdUpdate
        {
            get { return m_LuminosityThreshold; }
            set
            {
                // Only logs on a change and never writes to m_Properties, so LuminosityUpdate
                // publishes the threshold itself right after setting it.
                if (m_LuminosityThreshold != value)
                {
                    m_LuminosityThreshold = value;

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Event ALuminositySensor LuminosityThreshold Change " + m_LuminosityThreshold + " urn " + Urn);
                    }
                }
            }
        }
        /// <summary>
        /// latest responded luminosity. 
        /// </summary>
        public double LuminosityUpdate
        {
            get { return m_Luminosity; }
            set
            {

                // Because m_Luminosity starts as NaN and NaN compares unequal to everything, the
                // first reading always passes here; an incoming NaN passes too but is stopped by
                // the range check below.
                if (m_Luminosity != value)
                {
                    // Negative readings are dropped without notice, leaving both the reading and
                    // the threshold unchanged; zero is accepted and maps to Dark.
                    if (value >= 0.0)
                    {

                        m_Luminosity = value;
                        // The band must be derived before the next line, which reads
                        // m_LuminosityThreshold to publish it alongside the reading in a single
                        // property update.
                        LuminosityThresholdUpdate = GetThresholdFromLuminosity(m_Luminosity);
                        m_Properties.ModifyPropertyValues(new Dictionary<string, object> { { LUMINOSITY, m_Luminosity }, { LUMINOSITYTHRESHOLD, m_LuminosityThreshold } });
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(DateTime.Now + " ###Event ALuminositySensor Luminosity Change " + m_Luminosity + " urn " + Urn);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Local routine to get luminostiy and compare to threshold luminosity value
        /// </summary>
        /// <param name="luminosity"></param>
        /// <returns></returns>
        private LuminosityThresholdState GetThresholdFromLuminosity(Double luminosity)
        {
            // Bands are tested from the brightest down with inclusive lower bounds, so a value
            // lands in the first band whose bound it reaches: 90000 gives FullSun, 3750 gives
            // Rain, 799.5 gives NeonLighting.
            if (luminosity >= 90000)
            {
                return LuminosityThresholdState.FullSun;
            }
            if ((luminosity >= 70000) && (luminosity < 90000))
            {
                return LuminosityThresholdState.PartiallyCloudy;
            }
            if ((luminosity >= 25000) && (luminosity < 70000))
            {
                return LuminosityThresholdState.Cloudy;
            }
            if ((luminosity >= 3750) && (luminosity < 25000))
            {
                return LuminosityThresholdState.Rain;
            }
            if ((luminosity >= 800) && (luminosity < 3750))
            {
                return LuminosityThresholdState.SunlightRoom;
            }
            if ((luminosity >= 500) && (luminosity < 800))
            {
                return LuminosityThresholdState.NeonLighting;
            }
            if ((luminosity >= 200) && (luminosity < 500))
            {
                return LuminosityThresholdState.ChandelierLighting;
            }
            if ((luminosity >= 30) && (luminosity < 200))
            {
                return LuminosityThresholdState.LightBulb;
            }
            // Anything under 30, including 0, counts as Dark.
            return LuminosityThresholdState.Dark;
        }
        /// <summary>
        /// Get the latest threshold state
        /// </summary>
        /// <returns></returns>
        public LuminosityThresholdState GetLuminosityThreshold()
        {
            return m_LuminosityThreshold;
        }
        /// <summary>
        /// Get the latest luminosity measurement
        /// </summary>
        /// <returns></returns>
        public double GetLuminosity()
        {
            return m_Luminosity;
        }
        /// <summary>
        /// Internal routine to regeneratet the device property dictionary
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Rebuilds the dictionary from the current fields, so before any accepted reading it
            // holds NaN for luminosity and the default value of the threshold enum.
            m_Properties = new DeviceProperties(m_Urn, BasicType.LuminositySensor,
                            new Dictionary<string, object> { { LUMINOSITY, m_Luminosity }, { LUMINOSITYTHRESHOLD, m_LuminosityThreshold } },
                            new Dictionary<string, string> { });
        }
    }

}
