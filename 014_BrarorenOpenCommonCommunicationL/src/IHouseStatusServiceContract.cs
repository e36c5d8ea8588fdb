using System.Collections.Generic;
using System.Net.Sockets;
using System.ServiceModel;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// MyHome HOUSE STATUS Service IContract Interface
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IHouseStatusServiceContract
    {
        /// <summary>
        /// Gets the sequences list of the House Status.
        /// </summary>
        /// <returns>list of the house status sequences</returns>	
        [OperationContract]
        HouseStatusSequencesListDataContract GetHouseStatusSequences();

        /// <summary>
        /// Gets the sequenc of the House Status.
        /// </summary>
        /// <param name="houseStatusID">house status id</param>
        /// <returns>list of the house status sequences</returns>	
        [OperationContract]
        HouseStatusSequencesListDataContract GetHouseStatusSequence(int houseStatusID);

        /// <summary>
        /// Add sequence in the House Status.
        /// </summary>
        /// <param name="houseStatusID">house status id</param>
        /// <param name="sequenceID">sequenc to associates with the house status</param>
        /// <param name="start">Offset from the beginning of House Status sequence</param>
        /// <param name="stop">Offset from the end of House Status sequence</param>
        /// <param name="allowed">False if the sequence is not allowed</param>
        /// <returns>status</returns>
        [OperationContract]
        ErrorDataContract AddHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);

        /// <summary>
        /// Set sequence in the House Status.
        /// </summary>
        /// <param name="houseStatusID">house status id</param>
        /// <param name="sequenceID">sequenc to associates with the house status</param>
        /// <param name="start">Offset from the beginning of House Status sequence</param>
        /// <param name="stop">Offset from the end of House Status sequence</param>
        /// <param name="allowed">False if the sequence is not allowed</param>
        /// <returns>status</returns>
        [OperationContract]
        ErrorDataContract SetHouseStatusSequence(int houseStatusID, int sequenceID, int start, int stop, bool allowed);

        /// <summary>
        /// Removes sequence of the House Status.
        /// </summary>
        /// <param name="houseStatusID">house status id</param>
        /// <param name="sequenceID">sequenc to associates with the house status</param>
        /// <returns>status</returns>
        [OperationContract]
        ErrorDataContract RemoveHouseStatusSequence(int houseStatusID, int sequenceID);

        /// <summary>
        /// Saves one house status instance along with its full list of sequence actions and
        /// scheduled triggers in a single call. The two lists are sent as data contracts, not as
        /// business objects.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetHouseStatusInstance(HouseStatusInstanceBO houseStatusInstance, List<HouseStatusSequenceDataContract> houseStatusActions, List<ScheduledTriggerDataContract> houseStatusTriggers);

        /// <summary>
        /// Gets one house status instance by ID. Check Error in the reply before using the result.
        /// </summary>
        [OperationContract]
        HouseStatusDataContract GetHouseStatusInstance(int houseStatusInstanceID);

        /// <summary>
        /// Gets every house status instance; the list may be empty.
        /// </summary>
        [OperationContract]
        HouseStatusListDataContract GetHouseStatusInstances();
    }
}
