/*
 * Holds the state every scheduled task shares: an id, the gateway message to send, the next start
 * time and a removal flag. Subclasses set these and decide how the next start time is computed and
 * refreshed. CompareTo orders tasks by that time, so the earliest start sorts first.
 */
using System;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
	public abstract class AScheduledTask : IScheduledTask, IComparable
	{
		#region Fields
		protected Guid m_Id;

		protected DateTime m_NextStartDateTime;

		protected IGatewayMessage m_MessageToSend;

		protected bool m_RemoveTask;
		#endregion Fields

		#region Properties
		public IGatewayMessage MessageToSend
		{
			get { return m_MessageToSend; }
		}

		public bool RemoveTask
		{
			get { return m_RemoveTask; }
		}

		public Guid Id
		{
			get { return m_Id; }
		}

		public virtual DateTime NextStartDateTime
		{
			get { return m_NextStartDateTime; }
		}

		public virtual bool IsTaskCancelled
		{
			get { return false; }
		}
		#endregion Properties

		#region Constructors
		protected AScheduledTask()
		{
		}

		protected AScheduledTask(ISchedulerMessage schedulerMessage)
		{
			m_Id = schedulerMessage.Id;
			m_MessageToSend = schedulerMessage.MessageToSend;
		}
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Compares this task's stored start time with the other task's NextStartDateTime property.
		/// A null argument or one that is not an IScheduledTask gives -1, so this task sorts before
		/// it.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj != null && obj is IScheduledTask)
			{
				var scheduledTask = (IScheduledTask)obj;

				return m_NextStartDateTime.CompareTo(scheduledTask.NextStartDateTime);
			}

			return -1;
		}

		public virtual void CleanTaskInstance()
		{
		}

		public abstract void CalculateNextStartDateTime();

		public abstract void UpdateStartDateTime();

		public override string ToString()
		{
			return @"Next Start Time : " + m_NextStartDateTime;
		}
		#endregion Methods
	}
}
