using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
  /// <summary>
  /// Abstract class of all TaskInstance like AlarrmInstance, GPIOTaskInstance...
  /// </summary>
  [DataContract]
  public abstract class ATaskInstanceBO : System.IComparable
  {
        /// <summary>
        /// Reference to the scheduledTask
        /// </summary>
        [DataMember]
        public ScheduledTaskInstanceBO ScheduledTaskInstance { get { return m_scheduledTaskInstanceBO; } set { m_scheduledTaskInstanceBO = value; } }

        private ScheduledTaskInstanceBO m_scheduledTaskInstanceBO;

    /// <summary>
    /// Creates a new instance of the ATaskInstanceBO class
    /// </summary>
    public ATaskInstanceBO()
    {
    }

    /// <summary>
    /// Creates a new instance of the ATaskInstanceBO class
    /// </summary>
    /// <param name="scheduledTask">param used to create the ATaskInstanceBO object</param>
    public ATaskInstanceBO(ScheduledTaskInstanceBO scheduledTask)
    {
      m_scheduledTaskInstanceBO = scheduledTask;
    }

    /// <summary>
    /// Returns the scheduled date and time of the task
    /// </summary>
    public override string ToString()
    {
      // Throws if no scheduled task instance was set, for example after the parameterless
      // constructor.
      return m_scheduledTaskInstanceBO.ScheduledDateTime.ToString();
    }

    /// <summary>
    /// Implementation of the IComparable interface
    /// </summary>
    public int CompareTo(object obj)
    {
      // Sorting is by planned date and time only; two tasks at the same moment compare as equal,
      // so their order after a sort is not fixed.
      if (obj != null && obj is ATaskInstanceBO)
        return m_scheduledTaskInstanceBO.ScheduledDateTime.CompareTo(((ATaskInstanceBO)obj).m_scheduledTaskInstanceBO.ScheduledDateTime);

      // Null or a foreign type counts as equal rather than throwing, so mixed lists sort without
      // error but those items keep no set order.
      return 0;
    }
  }
}
