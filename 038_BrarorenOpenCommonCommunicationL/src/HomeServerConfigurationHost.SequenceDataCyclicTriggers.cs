#region Using Directives

using System;
using System.Collections.Generic;

using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

#endregion //Using Directives


namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IContainerServiceContractV2, IContainerServiceContract, IETSInstallationServiceContract, IMeasuringServiceContractV3, IMeasuringServiceContractV2, IMeasuringServiceContract, IEasyServiceContract, IDatabaseServiceContractV2, IDatabaseServiceContract, IDisposable, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5, IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2, ISettingsServiceContract, ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract, IVideoCamerasServiceContractV4, IVideoCamerasServiceContractV3, IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {
        #region Interface Implementation

        #region IConfigurationService Members

        #region ISequenceConfigurationService
        #region ISequenceConfigurationService   V1

        /// <summary>
        /// This method returns a SequenceDataListDataContract containing all SequenceData known to the DeviceEngine.
        /// </summary>
        /// <returns>A SequenceDataListDataContract</returns>
        public SequenceDataListDataContract GetSequenceDataList()
        {
            // The contract is created before the try block, so it is returned even when the engine
            // call throws. In that case its payload keeps its default value and only Error says
            // what went wrong.
            SequenceDataListDataContract sequenceDataListDataContract = new SequenceDataListDataContract();
            try
            {
                // Every call in this host locks the same m_DeviceEngine instance. Reads and
                // changes from different client sessions therefore run one at a time and never
                // interleave inside the engine.
                lock (m_DeviceEngine)
                {
                    // The "as" cast gives null if HomeServer does not implement
                    // ISequenceConfigurationService. The member call then throws a
                    // NullReferenceException, which the catch below turns into an error contract
                    // instead of letting it escape to the socket layer.
                    sequenceDataListDataContract.SequenceDataList = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).GetSequenceDataBO();
                    // Error is set to OK only after the payload is assigned. If the engine call
                    // throws, this line never runs and the catch block sets Error instead.
                    sequenceDataListDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetSequenceDataList", e);
                // ExceptionConverter maps the exception to an error code, so the client sees a
                // failure code rather than a dropped connection. SequenceDataList stays unset in
                // this case.
                sequenceDataListDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            // A single return after the try/catch covers both outcomes. Callers must check Error
            // before using SequenceDataList.
            return sequenceDataListDataContract;
        }

        /// <summary>
        /// This method returns a SequenceDataDataContract containing the specified SequenceData known to the DeviceEngine.
        /// </summary>
        /// <param name="sequenceDataId">ID of the requested SequenceData.</param>
        /// <returns>A SequenceDataDataContract</returns>
        public SequenceDataDataContract GetSequenceDataById(int sequenceDataId)
        {
            // Here too the contract is created before the try. If the engine call fails,
            // SequenceData is left unset and only Error carries the result.
            SequenceDataDataContract sequenceDataDataContract = new SequenceDataDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataDataContract.SequenceData = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).GetSequenceDataBOById(sequenceDataId);
                    sequenceDataDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetSequenceDataById", e);
                sequenceDataDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataDataContract;
        }

        /// <summary>
        /// This method returns a SequenceDataDataContract containing the SequenceData known to the DeviceEngine 
        /// that is associated with the referenced sequence.
        /// </summary>
        /// <param name="sequenceId">ID of the sequence, the requested SequenceData belongs to.</param>
        /// <returns>A SequenceDataListDataContract</returns>
        public SequenceDataListDataContract GetSequenceDataListBySequenceId(int sequenceId)
        {
            SequenceDataListDataContract sequenceDataListDataContract = new SequenceDataListDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataListDataContract.SequenceDataList = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).GetSequenceDataBOBySequenceId(sequenceId);
                    sequenceDataListDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetSequenceDataListBySequenceId", e);
                sequenceDataListDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataListDataContract;
        }

        /// <summary>
        /// The method removes all SequenceData objects known to the DeviceEngine whose ID matches the referenced SequenceData ID.
        /// Any SequenceData that is removed will also be removed from the global system...that is it will be set to have an undefined value.
        /// </summary>
        /// <param name="variableId">The sequenceDataIds of the SequenceData object to be removed.</param>
        /// <returns>Number ofRelationships removed</returns>
        public IntegerDataContract RemoveSequenceDataById(List<int> variableId)
        {
            // When the call fails, integer keeps its default of zero. A zero count is therefore
            // only meaningful if Error is OK.
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The id list is passed to the engine unchanged. Any handling of an empty
                    // list, a null list or duplicate ids is left entirely to the engine.
                    integerDataContract.integer = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).RemoveSequenceDataById(variableId);
                    integerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveSequenceDataById", e);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerDataContract;
        }

        /// <summary>
        /// This method removes all SequenceData objects known to the DeviceEngine that are owned by the referenced Sequence based on sequenceId.
        /// </summary>
        /// <param name="sequenceId">The ID of the Sequence that has to be deleted with sequencedata.</param>
        /// <returns>Number of SequenceData objects removed</returns>
        public IntegerDataContract RemoveSequenceDataBySequenceOwnerId(List<int> sequenceId)
        {
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    integerDataContract.integer = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).RemoveSequenceDataBySequenceOwnerId(sequenceId);
                    integerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveSequenceDataBySequenceOwnerId", e);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerDataContract;
        }

        /// <summary>
        /// This method removes all SequenceData object known to the DeviceEngine that are owned by the referenced SequenceDataFolder based on folderId.
        /// All SequenceData but not the SequenceDataFolders belonging to the referenced folder are also removed from the system.
        /// </summary>
        /// <param name="folderId">The ID of the SequenceDataFolder to be removed.</param>
        /// <returns>Number of SequenceDataFolders owned by the folderid</returns>
        public IntegerDataContract RemoveSequenceDataByFolderId(List<int> folderId)
        {
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    integerDataContract.integer = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).RemoveSequenceDataByFolderId(folderId );
                    integerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveSequenceDataByFolderId", e);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerDataContract;
        }

        /// <summary>
        /// This method replaces the GlobalSequenceDataRelation for the referenced Sequence.
        /// While the method permits a GlobalSequenceDataRelation containing any number of SequenceData to be added to the Sequence, there 
        /// can only be one relation for each SequenceData per Sequence and only one sequence per GlobalRelation . 
        /// Thus the method will replace a relation already in existence for a Sequence and a SequenceData.
        /// When a sequence is removed from the system, then any associated GlobalSequenceDataRelations are also removed.
        /// Due to the nature of the RepeatedPair table entry and the ON DELETE CASCADE, it is sufficient to simply remove the GlobalSequenceDataRelation entry for the
        /// referenced Sequence.
        /// When a SequenceData is removed from the system, then any assocaited GlobalSequenceDataRelations are removed.
        /// Due to the nature of the RepeatedPair table entry and the ON DELETE CASCADE, it is sufficient to simply remove the GlobalSequenceDataRelation entry for the
        /// referenced SequenceData.
        /// The methods RemoveGlobalSequenceDataRelationsBySequenceId and RemoveGlobalSequenceDataRelationsBySequenceDataId take care of these task for each.
        /// </summary>
        /// <param name="sequenceId">The ID of the Sequence object, to which the SequenceData is related.</param>
        /// <param name="sequenceDataId">The ID of the SequenceData object, which has to be added to the sequence.</param>
        /// <returns>An ErrorDataContract with the result of the operation</returns>
        public ErrorDataContract AddSequenceDataGlobalRelation(int sequenceId, int sequenceDataId)
        {
            // Unlike the data-returning methods, this one returns its ErrorDataContract straight
            // from inside the lock and from the catch. There is no shared result object.
            try
            {
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as ISequenceConfigurationService).AddSequenceDataGlobalRelation(sequenceId, sequenceDataId);
                    // Returning from inside the lock block still releases the lock, because lock
                    // compiles to a try/finally around Monitor.Exit.
                    return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception sender)
            {
                logger.Error("SequenceManager AddSequenceDataGlobalRelation", sender);
                // This catch does not use ExceptionConverter. Every exception, including a
                // NullReferenceException from the cast, is reported to the client as DALException,
                // with the exception message as the text.
                return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.DALException, sender.Message);
            }
        }

        /// <summary>
        /// This method creates a new SequenceData object and adds it to the SequenceManager.
        /// The method also creates the appropriate entries in the Id Relation and SequenceData Id Relation tables.
        /// </summary>
        /// <param name="dataFolderId">The SequenceDataFolder to which the new SequenceData object will belong.</param>
        /// <param name="name">The name of the SequenceData object.</param>
        /// <param name="constant">Flag indicating if the SequenceData object is constant or not.</param>
        /// <param name="currentValue">Current Value of the SequenceData.</param>
        /// <param name="defaultValue">Default Value of the SequenceData.</param>
        /// <param name="dataType">The datatype of the Sequence Data. This is a string that converts to the DataTypes Enumeration.</param>
        /// <param name="sequenceId">The ID of the Sequence to which the SequenceData object will belong.</param>
        /// <param name="dataSubType">SubType information for the new SequenceData</param>
        /// <returns>The newly added SequenceData object</returns>
        public SequenceDataDataContract AddSequenceData(int dataFolderId, string name, bool constant, string currentValue, string defaultValue, string dataType, int sequenceId, int dataSubType)
        {
            // If AddSequenceData throws, the returned contract has no SequenceData. Clients must
            // check Error before reading the new object's id.
            SequenceDataDataContract sequenceDataDataContract = new SequenceDataDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataDataContract.SequenceData = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).AddSequenceData(dataFolderId, name, constant, currentValue, defaultValue, dataType, sequenceId, dataSubType);
                    sequenceDataDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager AddSequenceData", e);
                sequenceDataDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataDataContract;
        }

        /// <summary>
        /// The method persistently updates all information for the referenced SequenceData.
        /// This method does not allow the globalSequenceDataRelations to be updated.
        /// </summary>
        /// <param name="sequenceData">The SequenceData object to be updated.</param>
        /// <returns>0 : OK,1 : Sequencedata not persistent, only changed in memory</returns>
        public ErrorDataContract SetSequenceData(SequenceDataBO sequenceData)
        {
            // Any failure during the update is returned as DALException, whatever the exception
            // type. The client cannot tell a storage failure from any other failure by the code
            // alone.
            try
            {
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as ISequenceConfigurationService).SetSequenceData(sequenceData);
                    return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager SetSequenceData", e);
                // The raw exception message is passed to the client as the error text. The full
                // exception, including the stack trace, goes only to the log.
                return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.DALException, e.Message);
            }
        }

        /// <summary>
        /// The method returns a list of all SequenceDataFolders within the SequenceManager.
        /// </summary>
        /// <returns>
        /// A SequenceDataFoldersDataContract object that contain a list of SequenceDataFolders The list will be empty.
        /// The SequenceDataFolders object that is returned includes the SequenceData objects associated with each contained within it.
        /// </returns>
        public SequenceDataFoldersDataContract GetSequenceDataFolders()
        {
            SequenceDataFoldersDataContract sequenceDataFoldersDataContract = new SequenceDataFoldersDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataFoldersDataContract.SequenceDataFolders = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).GetSequenceDataFolders();
                    sequenceDataFoldersDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetSequenceDataFolders", e);
                sequenceDataFoldersDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataFoldersDataContract;
        }

        /// <summary>
        /// The method returns a SequenceDataFolder object with all available sequenceData that has the given id number.
        /// </summary>
        /// <param name="folderId">The ID of the SequenceDataFolder object to be returned.</param>
        /// <returns>A SequenceDataFolderDataContract object that contains the SequenceDataFolder matching the ID.</returns>
        public SequenceDataFolderDataContract GetSequenceDataFolderById(int folderId)
        {
            SequenceDataFolderDataContract sequenceDataFolderDataContract = new SequenceDataFolderDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataFolderDataContract.SequenceDataFolder = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).GetSequenceDataFolderById(folderId);
                    sequenceDataFolderDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetSequenceDataFolderById", e);
                sequenceDataFolderDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataFolderDataContract;
        }

        /// <summary>
        /// The method returns a SequenceDataFoldersDataContract object with all available sequencedatafolder that has the sequenceowner sequenceId.
        /// </summary>
        /// <param name="sequenceId">The ID of the Sequence object to be returned.</param>
        /// <returns>A SequenceDataFoldersDataContract object that contains all SequenceDataFolder to the correspond sequenceId.</returns>
        public SequenceDataFoldersDataContract GetSequenceDataFoldersBySequenceId(int sequenceId)
        {
            SequenceDataFoldersDataContract sequenceDataFoldersDataContract = new SequenceDataFoldersDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataFoldersDataContract.SequenceDataFolders = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).GetSequenceDataFoldersBySequenceId(sequenceId);
                    sequenceDataFoldersDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetSequenceDataFoldersBySequenceId", e);
                sequenceDataFoldersDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataFoldersDataContract;
        }

        /// <summary>
        /// The method removes the SequenceDataFolder corresponding to the reference ID from the SequenceDataManager.
        /// The removalprocess delete also all sequenceData objects corresponding to sequenceDataFolder.
        /// </summary>
        ///<param name="folderId">The ID of the SequenceDataFolder that shall be removed including the sequencedata objects</param>
        /// <returns>Number of removed SequenceDataFolders</returns>
        public IntegerDataContract RemoveSequenceDataFolderById(List<int> folderId)
        {
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    integerDataContract.integer = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).RemoveSequenceDataFolderById(folderId);
                    integerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveSequenceDataFolderById", e);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerDataContract;
        }

        /// <summary>
        /// The method removes the SequenceDataFolder corresponding given the sequence ID.
        /// Note that the SequenceData objects corresponding to the removed folder are not removed,
        /// only the folder itself is removed from the system.
        /// </summary>
        /// <param name="sequenceId">The IDs of the Sequences whose SequenceDataFolders are to be removed.</param>
        /// <returns>0: OK,num: numbers deleted SequenceDataFolders</returns>
        public IntegerDataContract RemoveSequenceDataFoldersBySequenceId(List<int> sequenceId)
        {
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    integerDataContract.integer = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).RemoveSequenceDataFoldersBySequenceId(sequenceId);
                    integerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveSequenceDataFolderById", e);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerDataContract;
        }


        /// <summary>
        /// This method creates a new SequenceDataFolder object and adds it to the SequenceManager.
        /// </summary>
        /// <param name="name">of the SequenceDataFolder</param>
        /// <param name="constant">Determines whether or not the SequenceDataFolder object will contain constant or variable SequenceData objects.</param>
        /// <param name="sequenceOwner">ID of the Sequence that the SequenceDataFolder will belong to. Zero indicates no owner.</param>
        /// <returns>SequenceDataFolderBO of the newly created SequenceDataFolder</returns>
        public SequenceDataFolderDataContract AddSequenceDataFolderBO(string name, bool constant, int sequenceOwner)
        {
            SequenceDataFolderDataContract sequenceDataFolderDataContract = new SequenceDataFolderDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceDataFolderDataContract.SequenceDataFolder = (m_DeviceEngine.HomeServer as ISequenceConfigurationService).AddSequenceDataFolderBO(name, constant, sequenceOwner);
                    sequenceDataFolderDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager AddSequenceDataFolderBO", e);
                sequenceDataFolderDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceDataFolderDataContract;
        }

        /// <summary>
        /// The method persistently updates the referenced SequenceDataFolder object.
        /// Note that this method updates all information contained in the SequenceDataFolder object.
        /// </summary>
        /// <param name="sequenceDataFolder">The SequenceDataFolder to be update.</param>
        /// <returns>0: OK,1 : Sequencedata not persistent, only changed in memory</returns>
        public ErrorDataContract SetSequenceDataFolderBO(SequenceDataFolderBO sequenceDataFolder)
        {
            // Failures follow the same pattern as SetSequenceData: every exception becomes
            // DALException carrying the exception message.
            try
            {
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as ISequenceConfigurationService).SetSequenceDataFolderBO(sequenceDataFolder);
                    return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager AddSequenceDataFolderBO", exc);
                // Because the code is fixed at DALException, an exception thrown by the cast or by
                // validation reaches the client labelled as a data access error.
                return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.DALException, exc.Message);
            }
        }

        #endregion //ISequenceConfigurationService   V1

        #region ISchedulingService
        /// <summary>
        /// The method returns a SequenceManagerCustomEvents containing CyclicTriggers. It will be empty, if there are no.
        /// </summary>
        /// <returns>SequenceManagerCustomEvents with CyclicTriggers contained.</returns>
        public CyclicTriggersDataContract GetCyclicTriggers()
        {
            // The CyclicTriggers payload comes from ISchedulingService, not from
            // ISequenceConfigurationService. HomeServer must implement both interfaces for the
            // scheduling calls in this region to succeed.
            CyclicTriggersDataContract cyclicTriggersDataContract = new CyclicTriggersDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    cyclicTriggersDataContract.CyclicTriggers = (m_DeviceEngine.HomeServer as ISchedulingService).GetCyclicTriggers();
                    cyclicTriggersDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetCyclicTriggers", e);
                cyclicTriggersDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return cyclicTriggersDataContract;
        }

        /// <summary>
        /// This method removes as many CyclicTrigger objects from the CyclicTriggerList as there are cyclicTriggerIds in the given List.
        /// Note, in order to remove a CyclicTrigger, it must not be 'InProgress'. If the CyclicTrigger is actually running,
        /// it must first be stopped, before being removed.
        /// The method makes sure that all previously stored datachanges are removed too.
        /// </summary>
        /// <param name="cyclicTriggersId">A list of UUIDs which shall be compared with all CyclicTriggers known.</param>
        /// <returns>0: OK,num: numbers deleted CyclicTriggers</returns>
        public IntegerDataContract RemoveCyclicTriggers(List<Guid> cyclicTriggersId)
        {
            IntegerDataContract integerDataContract = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    integerDataContract.integer = (m_DeviceEngine.HomeServer as ISchedulingService).RemoveCyclicTriggers(cyclicTriggersId);
                    integerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveCyclicTriggers", e);
                integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerDataContract;
        }

        /// <summary>
        /// The method modified an existing CyclicTrigger in the SequenceManager.
        /// Note, the method tests the uniqueness of the name property as required for all CyclicTriggers and
        /// if the name is not unique, it changes the name so that it is unique within the collection of CyclicTriggers.
        /// </summary>
        /// <param name="cyclicTrigger">The new CyclicTrigger object</param>
        /// <returns>0: OK,-5: put CyclicTrigger failure</returns>
        public ErrorDataContract SetCyclicTrigger(CyclicTriggerBO cyclicTrigger)
        {
            // Unlike the two sequence Set methods, this one returns its error through
            // ExceptionConverter. The failure code therefore depends on the type of the exception
            // rather than always being DALException.
            try
            {
                lock (m_DeviceEngine)
                {
                    (m_DeviceEngine.HomeServer as ISchedulingService).SetCyclicTrigger(cyclicTrigger);
                    return new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager RemoveCyclicTriggers", e);
                // The converted contract is returned directly. No OK contract is ever built on
                // this path.
                return ExceptionConverter.ExceptionToErrorContract(e);
            }
        }

        /// <summary>
        /// This method creates a new CyclicTrigger object and adds it to the SequenceManager's list.
        /// As part of the constructor, the method will first determine if the CustomEventCyclicTriggered event property of 
        /// the TimeAction object exists and if not it will create an instance of this object.
        /// </summary>
        /// <param name="timeSpan">The time interval that the CyclicTrigger will poll.</param>
        /// <param name="target">The target value used in the description of the CyclicEventTriggered custom event.</param>
        /// <returns>The newly added CyclicTrigger.</returns>
        public CyclicTriggerDataContract AddCyclicTrigger(TimeSpan timeSpan, int target)
        {
            // timeSpan and target are passed through without checks here. Any limits on a zero or
            // negative interval are enforced only by the engine, if at all.
            CyclicTriggerDataContract cyclicTriggerDataContract = new CyclicTriggerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    cyclicTriggerDataContract.CyclicTrigger = (m_DeviceEngine.HomeServer as ISchedulingService).AddCyclicTrigger(timeSpan, target);
                    cyclicTriggerDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager AddCyclicTrigger", e);
                cyclicTriggerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return cyclicTriggerDataContract;
        }

        /// <summary>
        /// This method returns a SequenceTriggeredActionsManagerDataContract containing all SequenceActions known to the SequenceManager.
        /// </summary>
        /// <returns>A SequenceTriggeredActionsDataContract</returns>
        public SequenceTriggeredActionsDataContract GetCyclicActions()
        {
            SequenceTriggeredActionsDataContract sequenceTriggeredActionsDataContract = new SequenceTriggeredActionsDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceTriggeredActionsDataContract.SequenceTriggeredActions = (m_DeviceEngine.HomeServer as ISchedulingService).GetCyclicActions();
                    sequenceTriggeredActionsDataContract.Error = new ErrorDataContract(Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.OK, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("SequenceManager GetCyclicActions", e);
                sequenceTriggeredActionsDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return sequenceTriggeredActionsDataContract;
        }
        #endregion //ISchedulingService
        #endregion //ISequenceConfigurationService Members

        #endregion //IConfigurationService Members

        #endregion // Interface Implementation
    }
}
