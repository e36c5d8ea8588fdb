using System;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A stored block of measured values for one device property, starting at HistoryDate. The base
    /// name and description are always empty.
    /// </summary>
    public class MeasureHistoryBO : AObjectBO
    {
        private int m_DevicePropertyId;
        /// <summary>
        /// Id of devicemeasure containing this history
        /// </summary>
        public int DevicePropertyId
        {
            get { return m_DevicePropertyId; }
            set { m_DevicePropertyId = value; }
        }
        private DateTime m_HistoryDate;
        /// <summary>
        /// Date begin of history
        /// </summary>
        public DateTime HistoryDate
        {
            get { return m_HistoryDate; }
            set { m_HistoryDate = value; }
        }
        /// <summary>
        /// Set independently of Values and never checked against Values.Length, so the two can
        /// disagree, for example when Values is null.
        /// </summary>
        private int m_MeasuresSize;
        /// <summary>
        /// Size of values measured (in bytes)
        /// </summary>
        public int MeasuresSize
        {
            get { return m_MeasuresSize; }
            set { m_MeasuresSize = value; }
        }
        /// <summary>
        /// Null when built with the four-argument constructor, which defaults StoredInRam to false.
        /// The array is kept by reference, not copied.
        /// </summary>
        private byte[] m_Values;
        /// <summary>
        /// Value measured
        /// </summary>
        public byte[] Values
        {
            get { return m_Values; }
            set { m_Values = value; }
        }
        private bool m_StoredInRam;
        /// <summary>
        /// Values are stored on ram on MeasureEngine
        /// </summary>
        public bool StoredInRam
        {
            get { return m_StoredInRam; }
            set { m_StoredInRam = value; }
        }

       

        /// <summary>
        /// The Constructor
        /// </summary>
        public MeasureHistoryBO() : base () { }

       /// <summary>
        /// Another Constructor
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="devicePropertyId">Id of devicemeasure containing this history</param>
        /// <param name="historyDate">historyDate</param>
        /// <param name="measuresSize">size of values measured(in bytes)</param>
       public MeasureHistoryBO(int id, int devicePropertyId, DateTime historyDate, int measuresSize)
            : this(id, devicePropertyId, historyDate, measuresSize, null) { }

       /// <summary>
       /// Another Constructor
       /// </summary>
       /// <param name="id">id</param>
       /// <param name="devicePropertyId">Id of devicemeasure containing this history</param>
       /// <param name="historyDate">historyDate</param>
       /// <param name="measuresSize">size of values measured(in bytes)</param>
       /// <param name="values">Values measured</param>
       public MeasureHistoryBO(int id, int devicePropertyId, DateTime historyDate, int measuresSize, Byte[] values)
           : this(id, devicePropertyId, historyDate, measuresSize, values, false) { }

        /// <summary>
        /// Another Constructor
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="devicePropertyId">Id of devicemeasure containing this history</param>
        /// <param name="historyDate">historyDate</param>
        /// <param name="measuresSize">size of values measured(in bytes)</param>
        /// <param name="values">Values measured</param>
        /// <param name="storedInRam">Values stored in ram on controller</param>
        public MeasureHistoryBO(int id, int devicePropertyId, DateTime historyDate,
            int measuresSize, Byte[] values, bool storedInRam)
            : base(id, string.Empty, string.Empty)
        {
            m_DevicePropertyId = devicePropertyId;
            m_HistoryDate = historyDate;
            m_MeasuresSize = measuresSize;
            m_Values = values;
            m_StoredInRam = storedInRam;
        }
    }
}
