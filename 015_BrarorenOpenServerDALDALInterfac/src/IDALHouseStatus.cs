/*
 * Declares the data-access contract for house statuses: reading and switching the current status
 * by ID, managing the sequence entries of each status, and reading or saving status instances.
 * Sequence entries are addressed by the pair of house status ID and sequence ID and carry start,
 * stop and allowed values. Three events report changes to instances, statuses and sequence
 * entries.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALHouseStatus
    {
        HouseStatusBO GetCurrentHouseStatus();
        void SetCurrentHouseStatus(int houseStatusID);

        List<HouseStatusSequenceBO> GetHouseStatusSequences();

        List<HouseStatusSequenceBO> GetHouseStatusSequencesByID(int houseStatusID);

        void AddHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);

        void SetHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);

        void RemoveHouseStatusSequence(int houseStatusID, int sequenceID);
        void RemoveAllHouseStatusSequences(int houseStatusID);

        HouseStatusInstanceBO GetHouseStatusInstanceByID(int houseStatusID);

        List<HouseStatusInstanceBO> GetHouseStatusInstances();
        void SetHouseStatusInstance(HouseStatusInstanceBO houseStatusInstance);

        event DataSourceChangedEventHandler<HouseStatusInstanceBO> HouseStatusInstanceChanged;
        event DataSourceChangedEventHandler<HouseStatusBO> HouseStatusChanged;
        event HouseStatusSequencesChangedEventHandler HouseStatusSequenceChanged;
    }
}
