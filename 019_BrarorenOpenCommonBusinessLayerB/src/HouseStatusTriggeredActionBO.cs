using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Business object representing the house status triggered actions.
    /// </summary>
    [DataContract]
    public class HouseStatusTriggeredActionBO
    {
        #region Attributes

        Guid m_TriggerId;
        int m_HouseStatus;

        #endregion

        /// <summary>
        /// Gets or sets the trigger id.
        /// </summary>
        /// <value>
        /// The trigger id.
        /// </value>
        public Guid TriggerId
        {
            get { return m_TriggerId; }
            set { m_TriggerId = value; }
        }

        /// <summary>
        /// Gets or sets the house status.
        /// </summary>
        /// <value>
        /// The house status.
        /// </value>
        public int HouseStatus
        {
            get { return m_HouseStatus; }
            set { m_HouseStatus = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HouseStatusTriggeredActionBO"/> class.
        /// </summary>
        public HouseStatusTriggeredActionBO()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HouseStatusTriggeredActionBO"/> class.
        /// </summary>
        /// <param name="triggerId">The trigger id.</param>
        /// <param name="houseStatus">house status.</param>
        public HouseStatusTriggeredActionBO(Guid triggerId, int houseStatus)
        {
            m_HouseStatus = houseStatus;
            m_TriggerId = triggerId;
        }
    }
}
