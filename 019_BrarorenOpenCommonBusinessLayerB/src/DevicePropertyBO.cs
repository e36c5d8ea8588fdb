using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Describes one measured property of a device: its data type, sampling period, schedule,
    /// storage size, cleanup period and save policy. Clone gives an independent copy whose byte
    /// arrays are not shared with the source.
    /// </summary>
    public class DevicePropertyBO : AObjectBO
    {
        private MeasureDataType m_PropertyDataType;
        /// <summary>
        /// Actual data type for series
        /// </summary>
        public MeasureDataType PropertyDataType
        {
            get { return m_PropertyDataType; }
            set { m_PropertyDataType = value; }
        }

        private string m_DeviceUrn;
        /// <summary>
        /// Device urn
        /// </summary>
        public string DeviceUrn
        {
            get { return m_DeviceUrn; }
            set { m_DeviceUrn = value; }
        }

        private int m_SubscriptionId;
        /// <summary>
        /// subscription (UPNP) id backup
        /// </summary>
        public int SubscriptionId
        {
            get { return m_SubscriptionId; }
            set { m_SubscriptionId = value; }
        }

        private bool m_IsSchedulationEnabled;
        /// <summary>
        /// TRUE : schedulation enabled on current deviceMeasure
        /// FALSE: schedulation disabled on current deviceMeasure.
        /// </summary>
        public bool IsSchedulationEnabled
        {
            get { return m_IsSchedulationEnabled; }
            set { m_IsSchedulationEnabled = value; }
        }

        private int m_CurrentYear;
        /// <summary>
        /// actual year when mesasure is done
        /// </summary>
        public int CurrentYear
        {
            get { return m_CurrentYear; }
            set { m_CurrentYear = value; }
        }

        /// <summary>
        /// Null when built through a constructor that takes no arrays.
        /// </summary>
        private byte[] m_SchedulationDefinition;
        /// <summary>
        /// Byte coding to set up the planning. 
        /// </summary>
        public byte[] SchedulationDefinition
        {
            get { return m_SchedulationDefinition; }
            set { m_SchedulationDefinition = value; }
        }

        private DateTime m_MeasureCreationDate;
        /// <summary>
        /// Start date of monitoring measure 
        /// </summary>
        public DateTime MeasureCreationDate
        {
            get { return m_MeasureCreationDate; }
            set { m_MeasureCreationDate = value; }
        }

        private MeasureType m_MeasureType;
        /// <summary>
        /// Measure type (conso, temperature...)
        /// </summary>
        public MeasureType MeasureType
        {
            get { return m_MeasureType; }
            set { m_MeasureType = value; }
        }

        /// <summary>
        /// The long-based constructors pass their value to new TimeSpan(long), so it is read as
        /// ticks of 100 ns. For example, 600000000 becomes 60 seconds, not 600000000 seconds.
        /// </summary>
        private TimeSpan m_MeasurePeriodicity;
        /// <summary>
        /// periodicity of monitoring measure
        /// </summary>
        public TimeSpan MeasurePeriodicity
        {
            get { return m_MeasurePeriodicity; }
            set { m_MeasurePeriodicity = value; }
        }

        private int m_MeasureMaxSize;
        /// <summary>
        /// Max size of storage for values collected
        /// </summary>
        public int MeasureMaxSize
        {
            get { return m_MeasureMaxSize; }
            set { m_MeasureMaxSize = value; }
        }

        private bool m_MeasureEnabled;
        /// <summary>
        /// Value for Acquisition
        /// </summary>
        public bool MeasureEnabled
        {
            get { return m_MeasureEnabled; }
            set { m_MeasureEnabled = value; }
        }

        /// <summary>
        /// Same tick rule as the sampling period when built from a long: 36000000000 ticks is one
        /// hour.
        /// </summary>
        private TimeSpan m_MeasureGarbagePeriodicity;
        /// <summary>
        /// Garbage periodicity
        /// </summary>
        public TimeSpan MeasureGarbagePeriodicity
        {
            get { return m_MeasureGarbagePeriodicity; }
            set { m_MeasureGarbagePeriodicity = value; }
        }

        private DateTime m_MeasureLastGarbage;
        /// <summary>
        /// Last garbage execution
        /// </summary>
        public DateTime MeasureLastGarbage
        {
            get { return m_MeasureLastGarbage; }
            set { m_MeasureLastGarbage = value; }
        }

        /// <summary>
        /// The long-based and TimeSpan-based constructors without array parameters leave this null,
        /// as they do SchedulationDefinition. Readers must allow for null before testing bits.
        /// </summary>
        private byte[] m_MeasureReferenceModes;
        /// <summary>
        /// bit mask of measures reference modes.
        /// </summary>
        public byte[] MeasureReferenceModes
        {
            get { return m_MeasureReferenceModes; }
            set { m_MeasureReferenceModes = value; }
        }


        /// <summary>
        /// Chooses, when the query for a value fails, whether 0.0 or the last previous value is
        /// saved.
        /// </summary>
        private MeasureSavePolicy m_MeasureSavePolicy;
        /// <summary>
        /// Determines how to save the measure depending if the powermaster query failed or not
        /// Save 0.0 or the last previous value
        /// </summary>
        public MeasureSavePolicy MeasurePolicy
        {
            get { return m_MeasureSavePolicy; }
            set { m_MeasureSavePolicy = value; }
        }

        private int m_UsageId;


        public int UsageId
        {
            get { return m_UsageId; }
            set { m_UsageId = value; }
        }


        private int m_EnergyGatheringId;
        /// <summary>
        /// Energy Gathering Id (PV)
        /// </summary>
        public int EnergyGatheringId
        {
            get { return m_EnergyGatheringId; }
            set { m_EnergyGatheringId = value; }
        }



        /// <summary>
        /// The Constructor
        /// </summary>
        public DevicePropertyBO() : base () { }

        /// <summary>
        /// Another Constructor
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">name</param>
        /// <param name="propertyDataType">PropertyDataType</param>
        /// <param name="deviceUrn">DeviceUrn</param>
        /// <param name="subscriptionId">SubscriptionId</param>
        /// <param name="isSchedulationEnabled">IsSchedulationEnabled</param>
        /// <param name="currentYear">CurrentYear</param>
        /// <param name="measureCreationDate">MeasureCreationDate</param>
        /// <param name="measureType">MeasureType</param>
        /// <param name="measurePeriodicity">MeasurePeriodicity</param>
        /// <param name="measureMaxSize">MeasureMaxSize</param>
        /// <param name="measureEnabled">MeasureEnabled</param>
        /// <param name="measureGarbagePeriodicity">MeasureGarbagePeriodicity</param>
        /// <param name="measureLastGarbage">MeasureLastGarbage</param>
        /// <param name="measureSavePolicy">MeasurePolicy</param>
        /// <param name="usageId">UsageId</param>
        /// <param name="energygatheringid">EnergyGatheringId</param>
        public DevicePropertyBO(int id, string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId, bool isSchedulationEnabled,
            int currentYear, DateTime measureCreationDate, MeasureType measureType, long measurePeriodicity, int measureMaxSize, bool measureEnabled, long measureGarbagePeriodicity,
            DateTime measureLastGarbage,  MeasureSavePolicy measureSavePolicy, int usageId,int energygatheringid)
            : this(id, name, propertyDataType, deviceUrn, subscriptionId, isSchedulationEnabled, currentYear, null, measureCreationDate, measureType, new TimeSpan(measurePeriodicity), measureMaxSize, measureEnabled, new TimeSpan(measureGarbagePeriodicity), measureLastGarbage, null, measureSavePolicy, usageId,energygatheringid) { }


        /// <summary>
        /// Another Constructor
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">name</param>
        /// <param name="propertyDataType">PropertyDataType</param>
        /// <param name="deviceUrn">DeviceUrn</param>
        /// <param name="subscriptionId">SubscriptionId</param>
        /// <param name="isSchedulationEnabled">IsSchedulationEnabled</param>
        /// <param name="currentYear">CurrentYear</param>
        /// <param name="schedulationDefinition">SchedulationDefinition</param>
        /// <param name="measureCreationDate">MeasureCreationDate</param>
        /// <param name="measureType">MeasureType</param>
        /// <param name="measurePeriodicity">MeasurePeriodicity</param>
        /// <param name="measureMaxSize">MeasureMaxSize</param>
        /// <param name="measureEnabled">MeasureEnabled</param>
        /// <param name="measureGarbagePeriodicity">MeasureGarbagePeriodicity</param>
        /// <param name="measureLastGarbage">MeasureLastGarbage</param>
        /// <param name="measureReferenceModes">MeasureReferenceModes</param>
        /// <param name="measureSavePolicy">MeasurePolicy</param>
        /// <param name="usageId">UsageId</param>
        /// <param name="energygatheringid">EnergyGatheringId</param>
        public DevicePropertyBO(int id, string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId, bool isSchedulationEnabled,
            int currentYear, Byte[] schedulationDefinition, DateTime measureCreationDate, MeasureType measureType, long measurePeriodicity, int measureMaxSize, bool measureEnabled, long measureGarbagePeriodicity,
            DateTime measureLastGarbage, Byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy, int usageId, int energygatheringid)

            : this(id, name, propertyDataType, deviceUrn, subscriptionId, isSchedulationEnabled, currentYear, schedulationDefinition, measureCreationDate,
                measureType, new TimeSpan(measurePeriodicity), measureMaxSize, measureEnabled, new TimeSpan(measureGarbagePeriodicity), measureLastGarbage, measureReferenceModes, measureSavePolicy, usageId,energygatheringid) {}

        /// <summary>
        /// Another Constructor
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">name</param>
        /// <param name="propertyDataType">PropertyDataType</param>
        /// <param name="deviceUrn">DeviceUrn</param>
        /// <param name="subscriptionId">SubscriptionId</param>
        /// <param name="isSchedulationEnabled">IsSchedulationEnabled</param>
        /// <param name="currentYear">CurrentYear</param>
        /// <param name="measureCreationDate">MeasureCreationDate</param>
        /// <param name="measureType">MeasureType</param>
        /// <param name="measurePeriodicity">MeasurePeriodicity</param>
        /// <param name="measureMaxSize">MeasureMaxSize</param>
        /// <param name="measureEnabled">MeasureEnabled</param>
        /// <param name="measureGarbagePeriodicity">MeasureGarbagePeriodicity</param>
        /// <param name="measureLastGarbage">MeasureLastGarbage</param>
        /// <param name="measureSavePolicy">MeasurePolicy</param>
        /// <param name="usageId">UsageId </param>
        /// <param name="energygatheringid">EnergyGatheringId</param>
        public DevicePropertyBO(int id, string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId, bool isSchedulationEnabled,
            int currentYear, DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity, int measureMaxSize, bool measureEnabled, TimeSpan measureGarbagePeriodicity,
            DateTime measureLastGarbage,  MeasureSavePolicy measureSavePolicy, int usageId, int energygatheringid)
            : this(id, name, propertyDataType, deviceUrn, subscriptionId, isSchedulationEnabled, currentYear, null, measureCreationDate, measureType, measurePeriodicity, measureMaxSize, measureEnabled, measureGarbagePeriodicity, measureLastGarbage, null, measureSavePolicy, usageId, energygatheringid) { }


        /// <summary>
        /// Another Constructor
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">name</param>
        /// <param name="propertyDataType">PropertyDataType</param>
        /// <param name="deviceUrn">DeviceUrn</param>
        /// <param name="subscriptionId">SubscriptionId</param>
        /// <param name="isSchedulationEnabled">IsSchedulationEnabled</param>
        /// <param name="currentYear">CurrentYear</param>
        /// <param name="schedulationDefinition">SchedulationDefinition</param>
        /// <param name="measureCreationDate">MeasureCreationDate</param>
        /// <param name="measureType">MeasureType</param>
        /// <param name="measurePeriodicity">MeasurePeriodicity</param>
        /// <param name="measureMaxSize">MeasureMaxSize</param>
        /// <param name="measureEnabled">MeasureEnabled</param>
        /// <param name="measureGarbagePeriodicity">MeasureGarbagePeriodicity</param>
        /// <param name="measureLastGarbage">MeasureLastGarbage</param>
        /// <param name="measureReferenceModes">MeasureReferenceModes</param>
        /// <param name="measureSavePolicy">MeasurePolicy</param>
        /// <param name="usageId">UsageId</param>
        /// <param name="energygatheringId">EnergyGatheringId</param>
        public DevicePropertyBO(int id, string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId, bool isSchedulationEnabled,
            int currentYear, Byte[] schedulationDefinition, DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity, int measureMaxSize, bool measureEnabled, TimeSpan measureGarbagePeriodicity,
            DateTime measureLastGarbage, Byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy, int usageId,int energygatheringId)
            : base(id, name, string.Empty)
        {
            // Arrays are stored by reference here, not copied. A caller that later changes the
            // array it passed in also changes this object; only Clone detaches them.
            this.m_PropertyDataType = propertyDataType;
            this.m_DeviceUrn = deviceUrn;
            this.m_SubscriptionId = subscriptionId;
            this.m_IsSchedulationEnabled = isSchedulationEnabled;
            this.m_CurrentYear = currentYear;
            this.m_SchedulationDefinition = schedulationDefinition;
            this.m_MeasureCreationDate = measureCreationDate;
            this.m_MeasureEnabled = measureEnabled;
            this.m_MeasureGarbagePeriodicity = measureGarbagePeriodicity;
            this.m_MeasureLastGarbage = measureLastGarbage;
            this.m_MeasureMaxSize = measureMaxSize;
            this.m_MeasurePeriodicity = measurePeriodicity;
            this.m_MeasureReferenceModes = measureReferenceModes;
            this.m_MeasureType = measureType;
            this.m_MeasureSavePolicy = measureSavePolicy;
            m_UsageId = usageId;
            m_EnergyGatheringId = energygatheringId;
        }

        /// <summary>
        /// Clone the current object
        /// </summary>
        /// <returns>A copy of the current object</returns>
        public DevicePropertyBO Clone()
        {
            DevicePropertyBO retour = new DevicePropertyBO();
            retour.m_PropertyDataType = this.m_PropertyDataType;
            // Strings are immutable, so the clone could share the same instance; this line only
            // keeps a null URN null and copies any other value.
            retour.m_DeviceUrn = this.m_DeviceUrn == null ? null : (string)this.m_DeviceUrn.Clone();
            retour.m_SubscriptionId = this.m_SubscriptionId;
            retour.m_IsSchedulationEnabled = this.m_IsSchedulationEnabled;
            retour.m_CurrentYear = this.m_CurrentYear;
            // A null schedule stays null in the copy; any other array is duplicated, so later
            // writes into one object's bytes never reach the other.
            if (m_SchedulationDefinition != null)
            {
                retour.m_SchedulationDefinition = (byte[])this.m_SchedulationDefinition.Clone();
            }
            retour.m_MeasureCreationDate = this.m_MeasureCreationDate;
            retour.m_MeasureType = this.m_MeasureType;
            retour.m_MeasurePeriodicity = this.m_MeasurePeriodicity;
            retour.m_MeasureMaxSize = this.m_MeasureMaxSize;
            retour.m_MeasureEnabled = this.m_MeasureEnabled;
            retour.m_MeasureGarbagePeriodicity = this.m_MeasureGarbagePeriodicity;
            retour.m_MeasureLastGarbage = this.m_MeasureLastGarbage;
            // The inherited id, name and icon are copied field by field because the parameterless
            // constructor leaves them at their defaults. Any field added to this class or to
            // AObjectBO must also be added here, or clones silently lose it.
            retour.m_ID = this.m_ID;
            retour.m_Name = this.m_Name;
            retour.m_Icon = this.m_Icon;
            retour.m_MeasureSavePolicy = this.m_MeasureSavePolicy;
            retour.m_UsageId = this.m_UsageId;
            retour.m_EnergyGatheringId =this.m_EnergyGatheringId;
            // The reference-mode mask is handled like the schedule: null stays null, otherwise the
            // array is copied so edits to the mask in one object do not show in the other.
            if (m_MeasureReferenceModes != null)
            {
                retour.m_MeasureReferenceModes = (byte[])this.m_MeasureReferenceModes.Clone();
            }

            return retour;
        }
    }
}
