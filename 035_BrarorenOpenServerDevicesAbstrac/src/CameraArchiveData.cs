/*
 * Describes one camera archive entry as a read-only record. The constructor sets all four values
 * once, and getter-only properties expose them.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CameraArchiveData
    {
        #region fields

        private string m_CameraID;
        private DateTime m_Date;
        private string m_ID;
        private string m_Name;

        #endregion

        #region properties

        public string CameraID
        {
            get { return m_CameraID; }
        }

        public DateTime Date
        {
            get { return m_Date; }
        }

        public string ID
        {
            get { return m_ID; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// This is the only constructor, so every instance must supply all four values. The
        /// argument order is id, cameraID, date, name, which differs from the property order.
        /// </summary>
        public CameraArchiveData(string id, string cameraID, DateTime date, string name)
        {
            m_ID = id;
            m_CameraID = cameraID;
            m_Date = date;
            m_Name = name;
        }

        #endregion
    }
}
