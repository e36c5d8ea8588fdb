/*
 * One-shot task that fires a set number of seconds after it is created and is marked for removal.
 * Its start time changes only through the two-date overload.
 */
using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
	public class DelayTask : AScheduledTask
	{
		#region Fields
		private double m_SecondsToWait;
		#endregion Fields

		#region Properties
		public double SecondsToWait
		{
			get { return m_SecondsToWait; }
			set { m_SecondsToWait = value; }
		}
		#endregion Properties

		#region Constructors
		public DelayTask(ISchedulerMessage schedulerMessage) : base(schedulerMessage)
		{
			// The cast throws unless the message is a SchedulerDelayMessage.
			var delayMessage = (SchedulerDelayMessage)schedulerMessage;

			m_SecondsToWait = delayMessage.SecondsToWait;
			m_RemoveTask = true;

			m_NextStartDateTime = DateTime.Now + TimeSpan.FromSeconds(m_SecondsToWait);
		}
		#endregion Constructors

		#region Methods
		public override void CalculateNextStartDateTime()
		{
			return;
		}

		public override void UpdateStartDateTime()
		{
			return;
		}

		public void UpdateStartDateTime(DateTime oldDateTime, DateTime newDateTime)
		{
			TimeSpan oldSpan = m_NextStartDateTime - oldDateTime;
			// Keeps the remaining wait against a shifted reference: a start at 10:00:30 with old
			// 10:00:00 and new 10:05:00 becomes 10:05:30.
			m_NextStartDateTime = newDateTime + oldSpan;
		}
		#endregion Methods
	}
}
