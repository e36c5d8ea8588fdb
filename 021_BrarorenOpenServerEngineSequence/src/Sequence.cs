namespace Braroren.Open.Server.Engine.SequenceEngine
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml;
  using System.Xml.Linq;

  using Braroren.Open.Server.Sequence.SequenceWorkflow;
  using SequenceWorkflowInterface = Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
  using Braroren.Open.Common.BusinessLayer.BusinessObjects;
  using Braroren.Open.Common.Enumerations;
  using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
  using Braroren.Framework.Messaging;

  /// <summary>
  /// Defines a Sequence.
  /// It holds all data necessary to execute the sequence.
  /// </summary>
  public class Sequence : ISequenceBase
  {
    private int m_TriggersCounter;

    /// <summary>
    /// Defines the mode used to control the execution of the sequence
    /// (ManualSequence or AutomaticSequence).
    /// </summary>
    private SequenceMode m_CurrentSequenceMode;

    /// <summary>
    /// Defines whether the sequence can start.
    /// Updated by the Workflow State Machine (Eg. when a sequence is not enable and wants to
    /// start).
    /// </summary>
    private bool m_IsEnable;

    /// <summary>
    /// Contains the identifier of the imported sequence.
    /// It is unique for the sequence.
    /// </summary>
    protected int m_Id;

    /// <summary>
    /// Build the SequenceWorkflow object.
    /// </summary>
    protected SequenceWorkflow m_SequenceWorkflow;

    /// <summary>
    /// Contains the done event declared with the subscription action
    /// (generic type).
    /// </summary>
    protected SequenceWorkflowInterface.DoneEventCallback m_DoneEventCallback;

    /// <summary>
    /// Contains the message to launched declared with the subscription action
    /// (generic type).
    /// </summary>
    protected SequenceWorkflowInterface.SendMessageCallback m_SendMessageCallback;

    /// <summary>
    /// Probably cover the triggered sequence when there is no subscription to launch
    /// a notification.
    /// </summary>
    protected bool m_IsTriggeredSequence;

    /// <summary>
    /// Probably cover the trigger sequence directly from the path (between downlink and
    /// dowlink accordingly).
    /// </summary>
    protected bool m_IsManual;

    private SequenceWorkflowInterface.IBookmark m_currentBookmark;

    private bool m_IsInitSequence;

    /// <summary>
    /// Identifiers of the trigger done elements still awaited by the sequence.
    /// </summary>
    private Queue<string> m_RemainingTriggersDoneIds;

    private static readonly log4net.ILog logger =
      log4net.LogManager.GetLogger("Server.Core.SequenceEngine");

    #region Events Declaration

    /// <summary>
    /// Event occurring when the sequence changes its state(status).
    /// </summary>
    public event SequenceStatusChangedEventHandler SequenceStatusChanged;

    /// <summary>
    /// Event occurring when a message has to be launched in the system.
    /// </summary>
    public event Action<IGatewayMessage> MessageLaunched;

    #endregion

    #region Events Trigger

    /// <summary>
    /// Trigger a sequence status changed event.
    /// </summary>
    /// <param name="newStatus">The new status.</param>
    private void OnSequenceWorkflowStatusChanged(
      SequenceStatus newStatus)
    {
      FireSequenceStatusChangeEvent(m_Id, m_SequenceWorkflow.Id, newStatus);
    }

    /// <summary>
    /// Create a SequenceWorkflow from a SeqeunceBO definition.
    /// </summary>
    /// <param name="sequenceBO">The sequence definition holding the workflow
    /// representation (SRML format).</param>
    /// <returns>The SequenceWorkflow.</returns>
    private SequenceWorkflow CreateSequenceWorkflow(SequenceBO sequenceBO)
    {
      // This returns null when the definition is null, the SRML does not parse, or the root has no
      // id attribute. The constructor then throws, and UpdateSequenceWorkflow keeps the current
      // workflow.
      SequenceWorkflow returned = null;
      if (sequenceBO != null)
      {
        XElement workflowXml = null;
        try
        {
          // XElement.Parse throws XmlException on malformed text and ArgumentNullException on null
          // SRML. Both are logged, and no workflow is returned.
          workflowXml = XElement.Parse(sequenceBO.SRML);
        }
        catch (XmlException ex)
        {
          logger.Error("CreateSequenceWorkflow parse XElement failed ", ex);
        }
        catch (ArgumentNullException ex)
        {
          logger.Error("CreateSequenceWorkflow parse XElement failed ", ex);
        }
        if (workflowXml != null)
        {         
          var workflowId = workflowXml.Attribute("id");
          if (null != workflowId)
          {
            returned = new SequenceWorkflow(
              workflowId.Value,
              workflowXml,
              m_DoneEventCallback,
              m_SendMessageCallback);
            // Workflow status changes are routed through the CurrentStatus setter, so trigger
            // ignore flags and events follow them as well.
            returned.ChangeWorkflowStatus += new Action<SequenceStatus>(sequenceWorkflow_ChangeWorkflowStatus);
          }

          var initializationSequenceNamespace = from item in workflowXml.Descendants("InitializationSequence") select item;

          // Any InitializationSequence element anywhere in the definition marks this as an init
          // sequence. The flag is never reset, even when a later definition has no such element.
          if (initializationSequenceNamespace.FirstOrDefault() != null)
          {
            m_IsInitSequence = true;
          }

        }
      }
      return returned;
    }

    void sequenceWorkflow_ChangeWorkflowStatus(SequenceStatus status)
    {
      // This goes through the setter rather than the field, so it applies the ignore-flag rules
      // and raises the status event.
      CurrentStatus = status;
    }
    #endregion

    #region Public properties

    /// <summary>
    /// The number of remaining triggers before the sequence is completely initialized.
    /// Warning, setter only used for unit test.
    /// </summary>
    public int TriggersCounter
    {
      get { return m_TriggersCounter; }
      set { m_TriggersCounter = value; }
    }

    /// <summary>
    /// Get/Set the sequence mode (AutomaticSequence or ManualSequence).
    /// </summary>
    public SequenceMode Mode
    {
      get { return m_CurrentSequenceMode; }
      set { m_CurrentSequenceMode = value; }
    }

    /// <summary>
    /// Read only property, get whether the sequence can start or not.
    /// </summary>
    public bool IsEnable
    {
      get { return m_IsEnable; }
    }

    /// <summary>
    /// Get the current sequence status.
    /// </summary>
    public SequenceStatus CurrentStatus
    {
      get
      {
        SequenceStatus returned;
        // The workflow object doubles as the lock for status reads and writes. Replacing it in
        // UpdateSequenceWorkflow changes which object is locked.
        lock (m_SequenceWorkflow)
        {
          returned = m_SequenceWorkflow.CurrentStatus;
        }
        return returned;
      }
      set
      {
        // new value alarm
        if (value == SequenceStatus.SEQUENCEALARM || value == SequenceStatus.SEQUENCECANCELLED)
        {
          // Alarm and cancellation mark the awaited trigger as ignored, while abort, done and
          // running clear the mark. Any other status leaves it untouched.
          SetIgnoreTriggerDone(true);
        }
        //new value for abort
        else if (value == SequenceStatus.SEQUENCEABORTED || value == SequenceStatus.SEQUENCEDONE || value == SequenceStatus.SEQUENCERUNNING)
        {
          SetIgnoreTriggerDone(false);
        }

        lock (m_SequenceWorkflow)
        {
          m_SequenceWorkflow.CurrentStatus = value;
        }

        // Alarm raises no status event. Cancellation is reported to listeners as UNKNOWN instead
        // of its own value.
        if (value != SequenceStatus.SEQUENCEALARM
          && value != SequenceStatus.SEQUENCECANCELLED)
        {
          FireSequenceStatusChangeEvent(
            m_Id,
            m_SequenceWorkflow.Id,
            value);
        }
        else
        {
          //this context is for the trigger counter decrement for alarm and cancellation
          if (value == SequenceStatus.SEQUENCECANCELLED)
          {
            //that's the downlink
            FireSequenceStatusChangeEvent(
              m_Id,
              m_SequenceWorkflow.Id,
              SequenceStatus.UNKNOWN);
          }
        }
      }
    }

    /// <summary>
    /// Get the utilized trigger Xml definition.
    /// </summary>
    public XElement SequenceTriggers
    {
      get { return m_SequenceWorkflow.SequenceTriggers; }
    }

    /// <summary>
    /// Gets the id of the sequence.
    /// </summary>
    public int Id
    {
      get { return m_Id; }
    }

    /// <summary>
    /// Get the internal workflow identifier corresponding with the sequence.
    /// </summary>
    public string WorkflowId
    {
      get
      {
        return m_SequenceWorkflow.Id;
      }
    }

    public bool IsBookmark
    {
      get
      {
        return m_SequenceWorkflow.IsBookmarked;
      }
      set
      {
        m_SequenceWorkflow.IsBookmarked = value;
      }
    }

    public SequenceWorkflowInterface.IBookmark CurrentBookmark
    {
      get
      {
        return m_currentBookmark;
      }
      set
      {
        m_currentBookmark = value;
      }
    }

    public bool IsInitSequence
    {
      get
      {
        return m_IsInitSequence;
      }
      set
      {
        m_IsInitSequence = value;
      }
    }

    /// <summary>
    /// Get the number of trigger done elements still awaited.
    /// </summary>
    public int RemainingTriggers
    {
      get
      {
        return m_RemainingTriggersDoneIds.Count;
      }
    }

    /// <summary>
    /// Get the identifiers of the trigger done elements still awaited.
    /// </summary>
    public Queue<string> RemainingTriggersDoneIds
    {
      get
      {
        // This exposes the live queue, so callers change the sequence's awaited triggers directly.
        return m_RemainingTriggersDoneIds;
      }
    }

    #endregion

    #region Constructor
    /// <summary>
    /// The done event subscription.
    /// </summary>
    /// <param name="doneEventCallback">The done actions.</param>
    /// <param name="sendMessageCallback">The launch message actions.</param>
    public Sequence(
      SequenceBO sequenceBo,
      SequenceWorkflowInterface.DoneEventCallback doneEventCallback,
      SequenceWorkflowInterface.SendMessageCallback sendMessageCallback)

    {
      // The queue is created before the workflow, because status changes raised during workflow
      // construction can reach SetIgnoreTriggerDone, which reads it.
      m_RemainingTriggersDoneIds = new Queue<string>();
      m_DoneEventCallback = doneEventCallback;
      m_SendMessageCallback = sendMessageCallback;

      m_Id = sequenceBo.ID;
      m_IsEnable = sequenceBo.Enable;
      m_CurrentSequenceMode = sequenceBo.Mode;
      // The callbacks must be stored before this call, because they are passed into the new
      // workflow.
      m_SequenceWorkflow = CreateSequenceWorkflow(sequenceBo);
      if (m_SequenceWorkflow == null)
      {
        throw new ArgumentException("Sequence " + m_Id + " has no valid workflow definition", "sequenceBo");
      }
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Rebuild the workflow from the sequence definition.
    /// </summary>
    /// <param name="sequenceBo">The sequence definition.</param>
    public virtual void UpdateSequenceWorkflow(SequenceBO sequenceBo)
    {
      // A null definition, or one with empty SRML, keeps the current workflow.
      if (sequenceBo != null)
      {
        if (!string.IsNullOrEmpty(sequenceBo.SRML))
        {
          // manage event
          SequenceWorkflow newWorkflow = CreateSequenceWorkflow(sequenceBo);
          if (newWorkflow != null)
          {
            if (m_SequenceWorkflow != null)
            {
              // The old workflow is detached first, so its status changes no longer drive this
              // sequence.
              m_SequenceWorkflow.ChangeWorkflowStatus -= new Action<SequenceStatus>(sequenceWorkflow_ChangeWorkflowStatus);
            }
            // the new workflow is subscribed when it is created.
            m_SequenceWorkflow = newWorkflow;
          }
        }
      }
    }

    /// <summary>
    /// This API consider the state matrix order to provide the suitable api.
    /// </summary>
    /// <param name="sequenceNewState">The new state required.</param>
    public void ChangeSequenceStatus(SequenceStatus sequenceNewState)
    {
      // ABORTED and SEQUENCER are final here, and a request for the current status does nothing.
      // CurrentStatus is re-read on every comparison.
      if ((sequenceNewState != CurrentStatus)
        // If the Current sequence Status is abort mode,
        // sequenceNewState dosn't have the capacity to impact the current sequence status
        && (CurrentStatus != SequenceStatus.SEQUENCEABORTED)
        && (CurrentStatus != SequenceStatus.SEQUENCER))
      {
        if (CurrentStatus == SequenceStatus.SEQUENCERUNNING)
        {
          switch (sequenceNewState)
          {
            case SequenceStatus.UNKNOWN:
            case SequenceStatus.SEQUENCECANCELLED:
            case SequenceStatus.SEQUENCEALARM:
              {
                // From RUNNING, only UNKNOWN, CANCELLED or ALARM take effect, and each writes a
                // journal entry. The entry always records UNKNOWN, whatever status was requested.
                CurrentStatus = sequenceNewState;
                this.FireMessageLaunched(
                  new AddEventActionMessage(
                    JournalItemType.Event,
                    DateTime.Now,
                    JournalCategory.Sequence_Engine,
                    Severity.Information,
                    m_Id.ToString(),
                    string.Empty,
                    JournalTypeID.AbortAlarmCancelled,
                    SequenceStatus.UNKNOWN.ToString(),
                    AlertState.NotActive));
                return;
              }
            default:
              {
                break;
              }
          }
        }

        // Outside RUNNING, only these transitions apply, and all others are ignored. Done reached
        // from UNKNOWN or WAITINGFORTRIGGERSR is recorded as ABORTED.
        if ((CurrentStatus == SequenceStatus.WAITINGFORTRIGGERSR)
          && (sequenceNewState == SequenceStatus.UNKNOWN))
        {
          CurrentStatus = SequenceStatus.UNKNOWN;
        }
        else if ((CurrentStatus == SequenceStatus.UNKNOWN)
          && (sequenceNewState == SequenceStatus.WAITINGFORTRIGGERSR))
        {
          CurrentStatus = SequenceStatus.WAITINGFORTRIGGERSR;
        }
        else if ((CurrentStatus == SequenceStatus.UNKNOWN)
          && (sequenceNewState == SequenceStatus.SEQUENCEDONE))
        {
          CurrentStatus = SequenceStatus.SEQUENCEABORTED;
        }
        else if ((CurrentStatus == SequenceStatus.WAITINGFORTRIGGERSR)
          && (sequenceNewState == SequenceStatus.SEQUENCEDONE))
        {
          CurrentStatus = SequenceStatus.SEQUENCEABORTED;
        }
      }
    }

    /// <summary>
    /// Process the next step, or backward independently from the two kind of workflow.
    /// An automatic workflow use the fucntion normal control.
    /// A manual workflow use bookmarked function, which use a specific
    /// track of the workflow process.
    /// </summary>
    public void ProcessStep()
    {
      m_SequenceWorkflow.ProcessStep();
    }

    /// <summary>
    /// Returns whether the sequence has a offending next step awaiting,
    /// eg. has to roll back.
    /// </summary>
    public bool NeedRollback()
    {
      return m_SequenceWorkflow.NeedRollBack();
    }

    #endregion

    #region Private methods
    /// <summary>
    /// Throw the event related with the current sequence status.
    /// </summary>
    /// <param name="sequenceId">The sequence identifier</param>
    /// <param name="sequenceWorkflowId">The sequence workflow identifier.</param>
    /// <param name="newStatus">The new sequence status.</param>
    private void FireSequenceStatusChangeEvent(int sequenceId, string sequenceWorkflowId, SequenceStatus newStatus)
    {
      if (SequenceStatusChanged != null)
      {
        SequenceStatusChanged.Invoke(sequenceId, sequenceWorkflowId, newStatus);
      }
    }

    /// <summary>
    /// Throw the event launching a message in the system.
    /// </summary>
    /// <param name="gatewayMessage">The message to launch.</param>
    private void FireMessageLaunched(IGatewayMessage gatewayMessage)
    {
      if (MessageLaunched != null)
        if (gatewayMessage != null)
        {
          MessageLaunched.Invoke(gatewayMessage);
        }
    }

    #endregion //Private methods

    /// <summary>
    /// Set ignore attribute for alarm sequence
    /// </summary>
    /// <param name="ignore">true to ignore trigger, false otherwise</param>
    public void SetIgnoreTriggerDone(bool ignore)
    {
      // Only the trigger at the head of the queue is flagged. The "ManualSequence" marker has no
      // matching element, so it is skipped.
      if (m_SequenceWorkflow.AutomaticSequence != null
        && m_RemainingTriggersDoneIds.Count > 0
        && m_RemainingTriggersDoneIds.Peek() != "ManualSequence")
      {
        XElement triggerDone = m_SequenceWorkflow.AutomaticSequence.Descendants()
          .Where(n =>
            {
              XAttribute attr = n.Attribute("id");
              // Peek is evaluated again for each element, so the queue must not change while this
              // search runs.
              return (attr != null) && (attr.Value == m_RemainingTriggersDoneIds.Peek());
            })
          .Select(n => n)
          .FirstOrDefault();

        if (triggerDone != null)
        {
          // The flag is written into the workflow XML, where the workflow reads the ignore
          // attribute.
          triggerDone.SetAttributeValue("ignore", ignore);
        }
      }
    }
  }
}
