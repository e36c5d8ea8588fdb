using System;
using System.ServiceModel;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /*! \addtogroup ComServerInterface
     * @{
     */
    /*! \addtogroup ConfigurationContract
     * @{
     */
    /// <summary>This interface describe the COM3 service's related to sequence.</summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface ISequenceServiceContract
    {
        /// <summary>This service retrieve a list of all sequences in the database.</summary> 
        /// <returns>A fully initialized SequencesDataContract.</returns>
        [OperationContract]
        SequencesDataContract GetSequences();

        /// <summary>This service retrieve a specific sequence in knowing its id.</summary>
        /// <param name="sequenceID">ID of the sequence to retrieve.</param>
        /// <returns>A fully initialized SequenceDataContract.</returns>
        [OperationContract]
        SequenceDataContract GetSequence(int sequenceID);

        /// <summary>This service add a new sequence in the database.</summary>
        /// <param name="name">Name of the sequence.</param>
        /// <param name="icon">Path of the sequence's icon. If empty the default sequence's icon will be used.</param> 
        /// <param name="description">Description of the sequence</param>
        /// <param name="visible">If the sequence is visible in user interfaces or not.</param> 
        /// <param name="enable">If the sequence is enable or not.</param>
        /// <param name="srml">Server Rule Markup Language code.</param>
        /// <param name="seml">Sequence Execution Markup Language code.</param>
        /// <param name="groupID">List of groups' IDs, which the sequence belong to.</param>   
        /// <param name="sequenceMode">Sequence's mode (debug or running mode).</param>
        /// <param name="publicationScope">Sequence's publication scope.</param>  
        /// <returns>A fully initialize the SequenceDataContract.</returns>  
        [OperationContract]
        SequenceDataContract AddSequence(string name, string icon, string description, bool visible, bool enable, string srml, string seml, List<int> groupID, SequenceMode sequenceMode, int publicationScope);

        /// <summary>This service save the modification of an existing sequence in the database.</summary>
        /// <param name="sequence">The sequence to save. The name and the id cannot be modified.</param> 
        /// <returns>A fully initialize ErrorDetails. Verify it before use.</returns>
        [OperationContract]
        ErrorDataContract SetSequence(SequenceBO sequence);

        /// <summary>This service remove an existing sequence from the database.</summary>
        /// <param name="sequenceID">ID of the sequence.</param>
        /// <returns>A fully initialize ErrorDetails. Verify it before use.</returns>
        [OperationContract]
        ErrorDataContract RemoveSequence(int sequenceID);

        /// <summary>This service delete existing sequences in the database.</summary>
        /// <param name="sequencesID">Sequences IDs to delete.</param>        
        /// <returns>A fully initialize the IntegerDataContract, containing the number of deleted sequences.</returns>
        [OperationContract]
        IntegerDataContract RemoveSequences(List<int> sequencesID);

        /// <summary>This service retrieve all the existing device actions.</summary>
        /// <returns>A fully initialize the DeviceActionsDataContract.</returns>
        [OperationContract]
        DeviceActionsDataContract GetDeviceActions();

        /// <summary>This service retrieve all the existing trigger device addresses.</summary>
        /// <returns>A fully initialize the TriggerDeviceAddressesDataContract.</returns>
        [OperationContract]
        TriggerDeviceAddressesDataContract GetTriggerDeviceAddresses();

        /// <summary>This service execute a sequence.</summary>
        /// <returns>A fully initialize ErrorDetails. Verify it before use.</returns>        
        [OperationContract]
        ErrorDataContract TestSequence(int sequenceID);

        /// <summary>This service retrieve all sequence data.</summary>
        /// <returns>A fully initialized SequenceDataListDataContract.</returns>  
        [OperationContract]
        SequenceDataListDataContract GetSequenceDataList();

        /// <summary>This service retrieve a sequence data based on its id.</summary>
        /// <param name="sequenceDataId">ID of the sequence data to retrieve.</param>
        /// <returns>A fully initialized SequenceDataDataContract.</returns>  
        [OperationContract]
        SequenceDataDataContract GetSequenceDataById(int sequenceDataId);

        /// <summary>This service retrieve all sequences variables based on the sequence id.</summary>
        /// <param name="sequenceId">ID of the sequence.</param>
        /// <returns>A fully initialized SequenceDataListDataContract.</returns>         
        [OperationContract]
        SequenceDataListDataContract GetSequenceDataListBySequenceId(int sequenceId);

        /// <summary>This service remove an existing sequence data from the database based on its id.</summary>
        /// <param name="variableId">List of IDs's variables to be deleted.</param>
        /// <returns>A fully initialize the IntegerDataContract, containing the number of deleted sequence data.</returns>
        [OperationContract]
        IntegerDataContract RemoveSequenceDataById(List<int> variableId);

        /// <summary>This service remove an existing sequence data from the database based on the id of its parent(s)' sequence.</summary>
        /// <param name="sequenceId">Sequences ID of the owners' variablse to be deleted.</param>
        /// <returns>A fully initialize the IntegerDataContract, containing the number of deleted sequence data.</returns>
        [OperationContract]
        IntegerDataContract RemoveSequenceDataBySequenceOwnerId(List<int> sequenceId);

        /// <summary>This service remove an existing sequence data from the database based on the id of its folder.</summary>
        /// <param name="folderId">Sequence data folder id of variables to be deleted</param>
        /// <returns>A fully initialize the IntegerDataContract, containing the number of deleted sequence data.</returns>
        [OperationContract]
        IntegerDataContract RemoveSequenceDataByFolderId(List<int> folderId);

        /// <summary>This service defined shared relation between a sequence and a global sequence data. A sequence data between a sequence and a global sequence data must have been defined. Is used in the decoration server system.</summary>
        /// <param name="sequenceId">Sequence ID to be linked with a variable.</param>
        /// <param name="sequenceDataId">The global sequence data id.</param>
        /// <returns>A fully initialize the ErrorDataContract. Verify it before use.</returns>        
        [OperationContract]
        ErrorDataContract AddSequenceDataGlobalRelation(int sequenceId, int sequenceDataId);

        /// <summary>This service add sequence data.</summary>
        /// <param name="dataFolderId">Id of the folder containing the variable.</param>
        /// <param name="name">The sequence data name.</param>
        /// <param name="constant">Boolean that indicates if the data is constant or not.</param>
        /// <param name="currentValue">Data value.</param>
        /// <param name="defaultValue">Data default value.</param>
        /// <param name="dataType">Data's type.</param>
        /// <param name="sequenceId">Sequence ID of the variable.</param>
        /// <param name="dataSubType">Represent the data type of the variable.</param>
        /// <returns>A fully initialized SequenceDataDataContract.</returns>   
        [OperationContract]
        SequenceDataDataContract AddSequenceData(int dataFolderId, string name, bool constant, string currentValue, string defaultValue, string dataType, int sequenceId, int dataSubType);

        /// <summary>This service modified sequence data.</summary>
        /// <param name="sequenceData">The sequence data passed by BO.</param>
        /// <returns>A fully initialize the ErrorDataContract. Verify it before use.</returns> 
        [OperationContract]
        ErrorDataContract SetSequenceData(SequenceDataBO sequenceData);

        /// <summary>This service retrieve all sequence data folders.</summary>
        /// <returns>A fully initialized SequenceDataFoldersDataContract.</returns>   
        [OperationContract]
        SequenceDataFoldersDataContract GetSequenceDataFolders();

        /// <summary>This service retrieve a sequence data folder by its id.</summary>
        /// <param name="folderId">Id of the folder.</param>
        /// <returns>A fully initialized SequenceDataFolderDataContract.</returns>  
        [OperationContract]
        SequenceDataFolderDataContract GetSequenceDataFolderById(int folderId);

        /// <summary>This service retrieve all sequences data folders based on the sequence id.</summary>
        /// <param name="sequenceId">ID of the sequence.</param>
        /// <returns>A fully initialized SequenceDataFoldersDataContract.</returns>         
        [OperationContract]
        SequenceDataFoldersDataContract GetSequenceDataFoldersBySequenceId(int sequenceId);

        /// <summary>This service remove an existing sequence data folder from the database based on its id.</summary>
        /// <param name="folderId">List of IDs's folders to be deleted.</param>
        /// <returns>A fully initialize the IntegerDataContract, containing the number of deleted sequence data folders.</returns>
        [OperationContract]
        IntegerDataContract RemoveSequenceDataFolderById(List<int> folderId);

        /// <summary>This service remove an existing sequence data folder from the database based on the id of its parent(s)' sequence.</summary>
        /// <param name="sequenceId">Sequences ID of the owners' folders to be deleted.</param>
        /// <returns>A fully initialize the IntegerDataContract, containing the number of deleted sequence data folders.</returns>
        [OperationContract]
        IntegerDataContract RemoveSequenceDataFoldersBySequenceId(List<int> sequenceId);

        /// <summary>This service add sequence data folder.</summary>
        /// <param name="name">The sequence data name.</param>
        /// <param name="constant">Boolean that indicates if the data is constant or not.</param>
        /// <param name="sequenceOwner">Sequence ID owner of the folder.</param>
        /// <returns>A fully initialized SequenceDataFolderDataContract.</returns>   
        [OperationContract]
        SequenceDataFolderDataContract AddSequenceDataFolderBO(string name, bool constant, int sequenceOwner);

        /// <summary>This service modified sequence data.</summary>
        /// <param name="sequenceDataFolder">The sequence data folder passed by BO.</param>
        /// <returns>A fully initialize the ErrorDataContract. Verify it before use.</returns>         
        [OperationContract]
        ErrorDataContract SetSequenceDataFolderBO(SequenceDataFolderBO sequenceDataFolder);

        /// <summary>This service returns a list of CyclicTriggerBO from the DataBase</summary>
        /// <returns>A fully initialized CyclicTriggersDataContract.</returns>
        [OperationContract]
        CyclicTriggersDataContract GetCyclicTriggers();

        /// <summary>This service remove cyclic triggers from the DataBase.</summary>
        /// <param name="cyclicTriggersId">The list of CyclicTriggers ids to be removed.</param>
        /// <returns>A fully initialized integerDataContract, containing the number of deleted cyclic triggers</returns>
        [OperationContract]
        IntegerDataContract RemoveCyclicTriggers(List<Guid> cyclicTriggersId);

        /// <summary>This service save modification of a specific cyclic trigger from the DataBase.</summary>
        /// <param name="cyclicTrigger">The CyclicTrigger with the modifications and the Id corresponding to the one to modify.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.</returns>
        [OperationContract]
        ErrorDataContract SetCyclicTrigger(CyclicTriggerBO cyclicTrigger);

        /// <summary>This service create a new CyclicTrigger in the DataBase.</summary>                
        /// <param name="timeSpan">has the TimeSpan of a Cyclic Trigger parameter.</param>
        /// <param name="target">has the value of device address to be affected by the cyclic trigger.</param>
        /// <returns>A fully initialized CyclicTriggerDataContract containing the new cyclic trigger.</returns>
        [OperationContract]
        CyclicTriggerDataContract AddCyclicTrigger(TimeSpan timeSpan, int target);

        /// <summary>This service retrieve a complete list of CyclicSequence.</summary>
        /// <returns>A fully initialized SequenceTriggeredActionsDataContract</returns>
        [OperationContract]
        SequenceTriggeredActionsDataContract GetCyclicActions();

        /// <summary>This service retrieve a specific CyclicActin.</summary>
        /// <param name="triggerId">The CyclickTrigger id of the CyclicAction, to be retrieved.</param>
        /// <param name="sequenceId">The sequence id of the CyclicAction, to be retrieved.</param>
        /// <returns>A fully initialized SequenceTriggerActionDataContract</returns>
        [OperationContract]
        SequenceTriggeredActionDataContract GetCyclicAction(Guid triggerId, int sequenceId);

        /// <summary>This service add a new CyclicSequence in the DataBase.</summary>
        /// <param name="triggerId">TriggerId of the new CyclicSequence.</param>
        /// <param name="sequenceId">SequenceId of the new CyclicSequence.</param>
        /// <param name="sequenceAction">Action of the new CyclicSequence.</param>
        /// <returns>A fully initialized SequenceTriggeredActionDataContract</returns>
        [OperationContract]
        SequenceTriggeredActionDataContract AddCyclicAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction);

        /// <summary>This service remove CyclicActions.</summary>
        /// <param name="triggerId">The CyclickTrigger id of the CyclicSequence, to be removed.</param>
        /// <param name="sequenceId">The sequence id of the CyclicSequence, to be removed.</param>
        /// <returns>A fully initialized IntegerDataContract, containing the number of deleted cyclic action.</returns>
        [OperationContract]
        IntegerDataContract RemoveCyclicAction(Guid triggerId, int sequenceId);

        /// <summary>This service create (i.e. add) a cyclic sequence.</summary>
        /// <param name="sequenceId">The sequence id to create a cyclic sequence with.</param>
        /// <param name="cyclicTriggerBO">Has the parameters of the cyclic sequence.</param>
        /// <returns>A fully inititalized CyclicTriggerDataContract containing the new cyclic sequence.</returns>
        [OperationContract]
        CyclicTriggerDataContract CreateCyclicSequence(int sequenceId, CyclicTriggerBO cyclicTriggerBO);


        /// <summary>This service returns a list of ScheduledTriggerBO from the DataBase</summary>
        /// <returns>A fully initialized ScheduledTriggersDataContract.</returns>
        [OperationContract]
        ScheduledTriggersDataContract GetScheduledTriggers();

        /// <summary>This service remove scheduled triggers from the DataBase.</summary>
        /// <param name="scheduledTriggersId">The list of CyclicTriggers ids to be removed.</param>
        /// <returns>A fully initialized integerDataContract, containing the number of deleted scheduled triggers.</returns>
        [OperationContract]
        IntegerDataContract RemoveScheduledTriggers(List<Guid> scheduledTriggersId);

        /// <summary>This service save modification of a specific scheduled trigger from the DataBase.</summary>
        /// <param name="scheduledTrigger">The modified ScheduledTrigger, to be saved. It must have the same Id as the one to modify.</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.</returns>
        [OperationContract]
        ErrorDataContract SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger);

        /// <summary>This service create a new ScheduledTrigger in the DataBase.</summary>                
        /// <param name="beginDate">Date at which the trigger will begin to trigger.</param>
        /// <param name="endDate">Date at which the trigger will stop to trigger.</param>
        /// <param name="ephemeride">Idetermine if the scheduled trigger take the ephemeride into account.</param>
        /// <param name="recursivity">Represent the type of recursivity of the scheduled trigger.</param>
        /// <param name="step">Used as a multiplier of the recursivity.</param>
        /// <param name="rankDay">Only use in the case of Monthly Recursivity. Represent the rank of the day of the month at whic the scheduled trigger will apply.</param>
        /// <param name="interval">The interval between 2 triggering of the scheduled trigger during the day.</param>
        /// <param name="numberOfExecutions">The number of time the scheduled trigger will be trigged during the day.</param>
        /// <param name="datePart">Only use in the case of YearlyWeek and Monthly (DayMode) recursivity.</param>
        /// <param name="daysOfWeek">Used in the MonthlyWeek and YearlyWeek recursitivity. List of the day of the week at which the schedules trigger will be triggered.</param>
        /// <param name="hourOffset">Hour of the current day at which the scheduled trigger will start to be triggered.</param>
        /// <param name="minuteOffset">Minutes of the current day at which the scheduled trigger will start to be triggered.</param>
        /// <param name="target">Has the value of the device address to be affected by the scheduled trigger.</param>
        /// <returns>A fully initialized ScheduledTriggerDataContract containing the new scheduled trigger.</returns>
        [OperationContract]
        ScheduledTriggerDataContract AddScheduledTrigger(DateTime beginDate, DateTime endDate, int ephemeride, RecursivityMode recursivity, int step, RankDay rankDay, TimeSpan interval, int numberOfExecutions, DateTimeComponent datePart, List<DayOfWeek> daysOfWeek, int hourOffset, int minuteOffset, int target);


        /// <summary>This service retrieve a complete list of ScheduledSequence.</summary>
        /// <returns>A fully initialized SequenceTriggeredActionsDataContract</returns>
        [OperationContract]
        SequenceTriggeredActionsDataContract GetScheduledActions();

        /// <summary>This service retrieve a specific ScheduledAction.</summary>
        /// <param name="triggerId">The CyclickTrigger id of the ScheduledAction, to be retrieved.</param>
        /// <param name="sequenceId">The sequence id of the ScheduledAction, to be retrieved.</param>
        /// <returns>A fully initialized SequenceTriggerActionDataContract</returns>
        [OperationContract]
        SequenceTriggeredActionDataContract GetScheduledAction(Guid triggerId, int sequenceId);

        /// <summary>This service remove ScheduledActions.</summary>
        /// <param name="triggerId">The CyclickTrigger id of the ScheduledSequence, to be removed.</param>
        /// <param name="sequenceId">The sequence id of the ScheduledSequence, to be removed.</param>
        /// <returns>A fully initialized IntegerDataContract, containing the number of deleted scheduled actions.</returns>
        [OperationContract]
        IntegerDataContract RemoveScheduledAction(Guid triggerId, int sequenceId);

        /// <summary>This service add a new ScheduledSequence in the DataBase.</summary>
        /// <param name="triggerId">TriggerId of the new ScheduledSequence.</param>
        /// <param name="sequenceId">SequenceId of the new ScheduledSequence.</param>
        /// <param name="sequenceAction">Action of the new ScheduledSequence.</param>
        /// <returns>A fully initialized SequenceTriggeredActionDataContract</returns>
        [OperationContract]
        SequenceTriggeredActionDataContract AddScheduledAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction);

        /// <summary>
        /// This method set sequence CyclickTriggers and ScheduledTriggers. Datas are used by the webserver.
        /// </summary>
        /// <param name="sequenceId">The sequence ID to set Triggers</param>
        /// <param name="scheduledTriggers">List of sheduled triggers for the sequence</param>
        /// <param name="cyclicTrigger">CyclicTrigger of the sequence</param>
        /// <returns>A fully initialized ErrorDataContract. Verify it before use.</returns>
        [OperationContract]
        ErrorDataContract SetSequenceTriggers(int sequenceId, List<ScheduledTriggerDataContract> scheduledTriggers, CyclicTriggerDataContract cyclicTrigger);

        /// <summary>This service retrieve a complete list of ScheduledHouseStatus</summary>
        /// <returns>A fully initialized HouseStatusTriggeredActionsDataContract</returns>
        [OperationContract]
        HouseStatusTriggeredActionsDataContract GetScheduledHouseStatus();

        /// <summary>This service remove ScheduledHouseStatus from the database.</summary>
        /// <param name="triggerId">The ScheduledTrigger id of the ScheduledHouseStatus to remove from the database.</param>
        /// <param name="houseStatus">The house state id of the ScheduledHouseStatus to remove from the database.</param>
        /// <returns>A fully initialized IntegerDataContract, containing the number of deleted scheduled houseStatus</returns>
        [OperationContract]
        IntegerDataContract RemoveScheduledHouseStatus(Guid triggerId, int houseStatus);

        /// <summary>This service add a new ScheduledHouseStatus in the database.</summary>
        /// <param name="triggerId">The ScheduledTrigger id of the ScheduledHouseStatus to add into the database.</param>
        /// <param name="houseStatus">The house status id of the ScheduledHouseStatus to add into the database.</param>
        /// <returns>A fully initialized HouseStatusTriggeredActionDataContract, containing the added datas.</returns>
        [OperationContract]
        HouseStatusTriggeredActionDataContract AddScheduledHouseStatus(Guid triggerId, int houseStatus);

        /// <summary>This service create (i.e. add) a scheduled house status.</summary>
        /// <param name="houseStatus">The id of the house status.</param>
        /// <param name="scheduledTriggerBO">Has the parameters of the scheduled house status.</param>
        /// <returns>A fully inititalized ScheduledTriggerDataContract containing the new scheduled house status.</returns>
        [OperationContract]
        ScheduledTriggerDataContract CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerBO scheduledTriggerBO);
        /// <summary>This service create (i.e. add) a cyclic sequence.</summary>
        /// <param name="sequenceId">The sequence id to create a cyclic sequence with.</param>
        /// <param name="scheduledTriggerBO">Has the parameters of the cyclic sequence.</param>
        /// <param name="sequenceAction">Specifys the action (e.g. start a sequence in debug mode)</param>
        /// <returns>A fully inititalized CyclicTriggerDataContract containing the new cyclic sequence.</returns>      
        [OperationContract]
        ScheduledTriggerDataContract CreateScheduledSequence(int sequenceId, ScheduledTriggerBO scheduledTriggerBO, SequenceAction sequenceAction);

        /// <summary>This service set the specific exception date of an instance.</summary>
        /// <param name="sequencePatternID">The identifier of the trigger.</param>
        /// <param name="dateTime">The date of the instance in ServerDateTime format.</param>
        /// <param name="userDateTime">The date of the instance in User's DateTime format.</param>
        /// <param name="exceptionType">The type of the exception.</param>
        /// <returns>A fully initialized TriggerExceptionDataContract.</returns>
        [OperationContract]
        TriggerExceptionDataContract SetInstanceState(Guid sequencePatternID, DateTime dateTime, DateTime userDateTime, TriggerExceptionType exceptionType);        
    }

    /*! @} */
    /*! @} */
}
