using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Message conveying a command destinated to the Device Engine in order to read all items on a given list referenced by its index.
    /// </summary>
    /// 
    public class DeviceListReadMessage : AGatewayMessageBase
    {
        private TimeSpan m_delay = TimeSpan.Zero;


        /// <summary>
        /// pointer to the index of the item to send
        /// </summary>
        private int m_currentIndex = 0;


        /// <summary>
        /// numbers of items already sent
        /// </summary>
        private int m_itemSend = 0;

        private List<string> m_Devices = new List<string>();

        /// <summary>
        /// When true, the read is done even if the stored data is still up to date.
        /// </summary>
        bool m_ForceRead = false;

        private DeviceReadingIndication m_indication;

        private FieldBusType m_TargetField;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="indication"></param>
        public DeviceListReadMessage(DeviceReadingIndication indication)
        {
            m_indication = indication;
            // The enum's numeric value is taken as minutes, so an indication whose value is 5
            // gives a five-minute delay.
            m_delay = new TimeSpan(0, (int) indication, 0);

        }


        /// <summary>
        /// Flag forcing the device reading.
        /// The device reading will be performed even if data is still up to date
        /// </summary>
        public bool ForceRead
        {
            get { return m_ForceRead; }
            set { m_ForceRead = value; }
        }

        /// <summary>
        /// Device reading frequency
        /// </summary>
        public DeviceReadingIndication Indication
        {
            get { return m_indication; }
        }

        /// <summary>
        /// Delay for the timer speduler
        /// </summary>
        public TimeSpan Delay
        {
            get { return m_delay; }
        }


        /// <summary>
        /// Contains the device urn concerned by the message
        /// </summary>
        public List<string> Devices
        {
            get { return m_Devices; }
            set { m_Devices = value; }
        }

        /// <summary>
        /// Gets or sets the the terget field (Remote/Local)
        /// </summary>
        public FieldBusType TargetField
        {
            get { return m_TargetField; }
            set { m_TargetField = value; }
        }




        #region ITEMS MANAGEMENT

        /// <summary>
        /// Prepare the internal control in order to start the enumeration
        /// </summary>
        public void StartEnum()
        {
            // Only the sent count is reset. m_currentIndex keeps its place, so a new pass starts
            // where the previous one stopped and wraps round.
            m_itemSend = 0;
        }

        /// <summary>
        /// Get the urn of the next item to send
        /// </summary>
        /// <returns></returns>
        public string GetNext()
        {
            // An empty list returns String.Empty at once, and so does a pass that has already
            // handed out every item. Callers treat the empty string as the end of the pass.
            int ItemCount = m_Devices.Count;

            // test if all items have been processed
            //
            if (m_itemSend >= ItemCount)
            {
                return String.Empty;

            }
            else
            {
                //get the urn at current index
                //
                m_currentIndex = m_currentIndex % ItemCount;
                String str = Devices[m_currentIndex];

                //Incrémenting the pointer of a wrapping mode
                //
                m_currentIndex = (m_currentIndex = m_currentIndex + 1) % ItemCount;

                //Incrementing the number of item sent and return the value
                //
                m_itemSend++;

                return str;
            }
        }
        #endregion
    }
}
