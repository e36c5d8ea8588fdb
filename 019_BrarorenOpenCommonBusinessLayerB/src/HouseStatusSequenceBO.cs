using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Business object representing the sequence of a house status.
    /// </summary>
    [DataContract]
    public class HouseStatusSequenceBO
    {
        #region Attribute

        int m_HouseStatus;
        int m_SequenceId;
        /// <summary>
        /// Nothing here requires Start to be less than or equal to Stop.
        /// </summary>
        int m_Start;
        int m_Stop;
        bool m_Allowed;
        #endregion

        /// <summary>
        /// Gets or sets the house status.
        /// </summary>
        /// <value>
        /// The house status.
        /// </value>
        [DataMember]
        public int HouseStatus
        {
            get { return m_HouseStatus; }
            set { m_HouseStatus = value; }
        }

        /// <summary>
        /// Gets or sets the sequence id.
        /// </summary>
        /// <value>
        /// The sequence id.
        /// </value>
        [DataMember]
        public int SequenceId
        {
            get { return m_SequenceId; }
            set { m_SequenceId = value; }
        }

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>
        /// The start.
        /// </value>
        [DataMember]
        public int Start
        {
            get { return m_Start; }
            set { m_Start = value; }
        }

        /// <summary>
        /// Gets or sets end.
        /// </summary>
        /// <value>
        /// The end.
        /// </value>
        [DataMember]
        public int Stop
        {
            get { return m_Stop; }
            set { m_Stop = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HouseStatusSequenceBO"/> is allowed.
        /// </summary>
        /// <value><c>true</c> if allowed; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool Allowed
        {
            get { return m_Allowed; }
            set { m_Allowed = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="HouseStatusSequenceBO"/> class.
        /// </summary>
        public HouseStatusSequenceBO()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HouseStatusSequenceBO"/> class.
        /// </summary>
        /// <param name="houseStatus">The house status.</param>
        /// <param name="sequenceId">The sequence id.</param>
        /// <param name="start">The start.</param>
        /// <param name="stop">The stop.</param>
        /// <param name="allowed">Set to <c>true</c> is Allowed, <c>false</c> otherwise.</param>
        public HouseStatusSequenceBO(int houseStatus, int sequenceId, int start, int stop, bool allowed)
        {
            // Values are stored as given, with no range or ordering check.
            m_HouseStatus = houseStatus;
            m_SequenceId = sequenceId;
            m_Start = start;
            m_Stop = stop;
            m_Allowed = allowed;
        }
    }
}
