using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Engine.SequenceEngine
{
    /// <summary>
    /// Defines the delegate for the event sequence status changed
    /// </summary>
    /// <param name="sequenceId">
    /// Id of the sequence for which a status changed
    /// </param>
    /// <param name="sequenceWorkflowId">
    /// Id of the sequence's workflow
    /// </param>
    /// <param name="status">
    /// new status of the sequence
    /// </param>
    public delegate void SequenceStatusChangedEventHandler(int sequenceId, string sequenceWorkflowId, SequenceStatus status);

    /// <summary>
    /// Defines the interface for a sequence object.
    /// A sequnece is a group of triggers on which some actions will go.
    /// </summary>
    public interface ISequenceBase
    {
        /// <summary>
        /// Raised when the sequence's status changed
        /// </summary>
        event SequenceStatusChangedEventHandler SequenceStatusChanged;

        /// <summary>
        /// Raised when the sequence need to send a message
        /// </summary>
        event Action<IGatewayMessage> MessageLaunched;
        /// <summary>
        /// Sequence's identifier
        /// </summary>
        int Id { get; }

        /// <summary>
        /// workflow identifier
        /// </summary>
        string WorkflowId { get; }

        /// <summary>
        /// Counter of triggers for the sequence
        /// used to insure their execution
        /// </summary>
        int TriggersCounter { get; set; }

        /// <summary>
        /// The triggers associated to the sequence with their delays.
        /// </summary>
        XElement SequenceTriggers { get; }

        /// <summary>
        /// current status of the sequence
        /// </summary>
        SequenceStatus CurrentStatus { get; set; }

        /// <summary>
        /// Sequence's mode
        /// </summary>
        SequenceMode Mode { get; set; }

        /// <summary>
        /// Indicates if the sequence is enable or not.
        /// </summary>
        bool IsEnable { get; }

        /// <summary>
        /// Indicates whether the sequence is waiting for a bookmark resumed 
        /// </summary>
        bool IsBookmark { get; set; }

        /// <summary>
        /// Contains the current bookmarks awaiting of the sequnece
        /// </summary>
        IBookmark CurrentBookmark { get; set; }

        /// <summary>
        /// Number of triggers remaining to process
        /// </summary>
        int RemainingTriggers { get; }

        /// <summary>
        /// Ids of the triggers which be done
        /// </summary>
        Queue<string> RemainingTriggersDoneIds { get; }

        /// <summary>
        /// Updates the states and variables of the sequence's workflow
        /// according to the sequenceBo.
        /// </summary>
        /// <param name="sequenceBo">
        /// Business object representing a sequence used to have the updated values.
        /// </param>
        void UpdateSequenceWorkflow(SequenceBO sequenceBo);

        /// <summary>
        /// Called when the sequence's status changed.
        /// </summary>
        /// <param name="newStatus">
        /// New sequence's status.
        /// </param>
        void ChangeSequenceStatus(SequenceStatus newStatus);

        /// <summary>
        /// Launch a sequence :
        /// launch send actions of triggers associated to the sequence
        /// </summary>
        void ProcessStep();

        /// <summary>
        /// Indicates whether the sequence must be rolled back. It takes no arguments, so the
        /// implementing sequence decides from its own state; true means a rollback is required,
        /// false means none is.
        /// </summary>
        bool NeedRollback();
    }
}
