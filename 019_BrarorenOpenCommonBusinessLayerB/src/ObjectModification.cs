using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Records which object changed, of which type, and when.
    /// </summary>
    public class ObjectModification
    {
        /// <summary>
        /// The date is held as a TimeSpan, not a DateTime.
        /// </summary>
        private TimeSpan m_ModiciationDate;
        public TimeSpan ModiciationDate
        {
            get { return m_ModiciationDate; }
            set { m_ModiciationDate = value; }
        }

        private string m_Id;
        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        private ObjectType m_ObjType;
        /// <summary>
        /// The type can only be set through the constructor.
        /// </summary>
        public ObjectType ObjType
        {
            get { return m_ObjType; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectModification"/> class.
        /// </summary>
        /// <param name="modiciationDate">The modiciation date.</param>
        /// <param name="id">The id.</param>
        /// <param name="objType">Type of the obj.</param>
        public ObjectModification(TimeSpan modiciationDate, string id, ObjectType objType)
        {
            m_ModiciationDate = modiciationDate;
            m_Id = id;
            m_ObjType = objType;
        }
    }
}
