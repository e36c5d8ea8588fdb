/*
 * Declares the sequence engine on top of the start and stop of IEngine. Status, mode and enabled
 * state are addressed per sequence by int id. It also lists the trigger Guids of sequences and
 * house statuses, and lists sequences, sequences by group and house statuses.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The sequence (scenario) engine.
    /// </summary>
    public interface ISequenceEngine : IEngine
    {
        void ChangeSequenceStatus(int sequenceID, SequenceStatus sequenceNewStatus);

        SequenceStatus GetSequenceStatus(int sequenceID);

        void SetSequenceMode(int sequenceID, SequenceMode sequenceMode);

        SequenceMode GetSequenceMode(int sequenceID);

        bool GetEnableState(int sequenceID);

        List<Guid> GetSequenceTriggers(int sequenceId);

        List<Guid> GetHouseStatusTriggers(int houseStatus);

        /// <summary>
        /// Both relation getters return a whole map from trigger Guid to an int id, while
        /// GetSequenceTriggers and GetHouseStatusTriggers go the other way, one id to its list of
        /// Guids.
        /// </summary>
        Dictionary<Guid, int> GetSequenceTriggerRelations();

        Dictionary<Guid, int> GetHouseStatusTriggerRelations();

        List<SequenceDataBO> GetSequenceData();

        List<ExtendedNotificationMessage> GetRegisteredNotifications();

        List<Sequence> GetSequences();

        List<Sequence> GetSequences(List<int> ids);

        List<Sequence> GetSequencesByGroup(int id);

        List<HouseStatus> GetHouseStatuses();
    }
}
