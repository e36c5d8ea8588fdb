using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Business object representing the cyclic trigger.
    /// </summary>
    [DataContract]
    public class CyclicTriggerBO
    {
        #region Attributes

        Guid m_Id;
        /// <summary>
        /// The delay is not checked here, so zero or negative values are kept as given.
        /// </summary>
        TimeSpan m_CyclicDelay;
        bool m_Activated;
        int m_Target;
        #endregion

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [DataMember]
        public Guid Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Gets or sets the cyclic delay.
        /// </summary>
        /// <value>
        /// The cyclic delay.
        /// </value>
        [DataMember]
        public TimeSpan CyclicDelay
        {
            get { return m_CyclicDelay; }
            set { m_CyclicDelay = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CyclicTriggerBO"/> is activated.
        /// </summary>
        /// <value><c>true</c> if activated; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool Activated
        {
            get { return m_Activated; }
            set { m_Activated = value; }
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>
        /// The target.
        /// </value>
        [DataMember]
        public int Target
        {
            get { return m_Target; }
            set { m_Target = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CyclicTriggerBO"/> class.
        /// </summary>
        public CyclicTriggerBO()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CyclicTriggerBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="cyclicTicks">The delay in Ticks.</param>
        /// <param name="activated">if set to <c>true</c> [activated].</param>
        /// <param name="target">The target.</param>
        public CyclicTriggerBO(Guid id, long cyclicTicks, bool activated, int target)
            : this(id, TimeSpan.FromTicks(cyclicTicks), activated, target)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CyclicTriggerBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="cyclicTimeSpan">The cyclic delay.</param>
        /// <param name="activated">if set to <c>true</c> [activated].</param>
        /// <param name="target">The target.</param>
        public CyclicTriggerBO(Guid id, TimeSpan cyclicTimeSpan, bool activated, int target)
        {
            m_Id = id;
            m_CyclicDelay = cyclicTimeSpan;
            m_Activated = activated;
            m_Target = target;
        }
    }
}
