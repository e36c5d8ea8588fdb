/*
 * Repeating task whose next start is the current time plus the trigger's cyclic delay, recomputed
 * on construction and on every update. It is built either from a stored trigger, with a response
 * message made from the trigger's target, or from a scheduler message that supplies the delay and
 * the message.
 */
using System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
	public class CyclicTask : AScheduledTask
	{
		#region Fields
		private CyclicTriggerBO m_CyclicTriggerBO;
		#endregion Fields

		#region Properties
		public CyclicTriggerBO CyclicTriggerBO
		{
			get { return m_CyclicTriggerBO; }
			set { m_CyclicTriggerBO = value; }
		}

		public override bool IsTaskCancelled
		{
			// The task counts as cancelled whenever its trigger is not activated.
			get { return !m_CyclicTriggerBO.Activated; }
		}
		#endregion Properties

		#region Constructors
		public CyclicTask(CyclicTriggerBO cyclicTrigger)
		{
			m_Id = cyclicTrigger.Id;
			m_CyclicTriggerBO = cyclicTrigger;

			m_MessageToSend = SchedulingReponseMessageFactory.CreateResponseMessage(cyclicTrigger.Id, cyclicTrigger.Target);

			CalculateNextStartDateTime();
		}

		public CyclicTask(SchedulerCyclicMessage cyclicMessage)
		{
			m_Id = cyclicMessage.Id;
			m_CyclicTriggerBO = new CyclicTriggerBO(cyclicMessage.Id, cyclicMessage.CyclicTimeSpan, true, 0);
			m_MessageToSend = cyclicMessage.MessageToSend;

			CalculateNextStartDateTime();
		}
		#endregion Constructors

		#region Methods
		public override void CalculateNextStartDateTime()
		{
			// The delay counts from now, not from the previous start, so a 5 minute delay computed
			// at 12:00:10 gives 12:05:10 whenever the last run was.
			m_NextStartDateTime = DateTime.Now;
			m_NextStartDateTime = m_NextStartDateTime.Add(m_CyclicTriggerBO.CyclicDelay);
		}

		public override void UpdateStartDateTime()
		{
			CalculateNextStartDateTime();
		}
		#endregion Methods
	}
}
