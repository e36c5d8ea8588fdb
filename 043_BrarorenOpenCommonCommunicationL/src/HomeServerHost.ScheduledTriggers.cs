/*
 * Exposes the host's scheduling and sequence-state operations to remote callers by translating
 * between the service's data contracts and the device's business objects. Each method takes `lock
 * (m_device)` around both the device call and the copying of its results, so no two of these
 * operations run against the device at once. Read methods copy business objects field by field
 * into new contracts; the create methods do the reverse before handing a business object to the
 * device. Most failures are not thrown to the caller: exceptions are caught and turned into the
 * contract's Error field by `ErrorDataContract.ErrorContractFactory`, and the scheduled-trigger
 * methods also log them. Success is marked by a fresh ErrorDataContract, in some methods built
 * with `ErrorCode._Ok` and "OK", in others with the default constructor.
 */
using System;
using System.Collections.Generic;

using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using log4net;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    public partial class HomeServerHost : ASocketHost, IMonitoringServiceContractV7,
                                               IMonitoringServiceContractV6,
                                               IMonitoringServiceContractV5,
                                               IMonitoringServiceContractV4,
                                               IMonitoringServiceContractV3,
                                               IMonitoringServiceContractV2,
                                               IMonitoringServiceContract,
                                               IConfigurationServiceContractV6,
                                               IConfigurationServiceContractV5,
                                               IConfigurationServiceContractV4,
                                               IConfigurationServiceContractV3,
                                               IConfigurationServiceContractV2,
                                               IConfigurationServiceContract,
                                               ISchedulingServiceContractV2,
                                               ISchedulingServiceContract,
                                               IHistoryServiceContractV2,
                                               IExtendedHistoryServiceContract,
                                               IHistoryServiceContract,
                                               IMeasuringServiceContractV2,
                                               IMeasuringServiceContract,
                                               IEventedDeviceServiceContract,
                                               IDeviceServiceContractV3,
                                               IDeviceServiceContractV2,
                                               IDeviceServiceContract,
                                               ISecurityDeviceServiceContract
    {
        #region IMonitoringServiceContract Members

        // Gets the state of one sequence instance from the device and copies it into a contract.
        // The nested ScheduledTaskInstance and TriggerException contracts are only created when
        // the business object has them, so a caller sees null for any part the device did not
        // report. If the device returns null, reading its SequenceId throws; the exception is
        // caught and comes back in Error rather than reaching the caller.
        public SequenceInstanceDataContract GetSequenceInstanceState(int sequenceID, string patternID, DateTime dateTime)
        {
            SequenceInstanceDataContract sequenceInstanceDataContract = new SequenceInstanceDataContract();

            try
            {
                SequenceInstanceBO sequenceInstanceBO = null;

                // The lock covers the copy as well as the device call, so the business object is
                // not read while another operation in this class holding the same lock changes the
                // device.
                lock (m_device)
                {
                    sequenceInstanceBO = m_device.GetSequenceInstanceState(sequenceID, patternID, dateTime);

                    sequenceInstanceDataContract.SequenceId = sequenceInstanceBO.SequenceId;

                    if (sequenceInstanceBO.ScheduledTaskInstance != null)
                    {
                        sequenceInstanceDataContract.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
                        sequenceInstanceDataContract.ScheduledTaskInstance.PatternId = sequenceInstanceBO.ScheduledTaskInstance.PatternId;
                        sequenceInstanceDataContract.ScheduledTaskInstance.ScheduledDateTime = sequenceInstanceBO.ScheduledTaskInstance.ScheduledDateTime;

                        if (sequenceInstanceBO.ScheduledTaskInstance.TriggerException != null)
                        {
                            sequenceInstanceDataContract.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
                            sequenceInstanceDataContract.ScheduledTaskInstance.TriggerException.ExceptionDateTime = sequenceInstanceBO.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
                            sequenceInstanceDataContract.ScheduledTaskInstance.TriggerException.ExceptionType = sequenceInstanceBO.ScheduledTaskInstance.TriggerException.ExceptionType;
                            sequenceInstanceDataContract.ScheduledTaskInstance.TriggerException.Id = sequenceInstanceBO.ScheduledTaskInstance.TriggerException.Id;
                            sequenceInstanceDataContract.ScheduledTaskInstance.TriggerException.TriggerId = sequenceInstanceBO.ScheduledTaskInstance.TriggerException.TriggerId;
                            sequenceInstanceDataContract.ScheduledTaskInstance.TriggerException.UserDateTime = sequenceInstanceBO.ScheduledTaskInstance.TriggerException.UserDateTime;
                        }
                    }

                    // Error is set last, so it is only reached when every copy above succeeded;
                    // after an exception the partly filled contract is returned with the
                    // factory-built error instead.
                    sequenceInstanceDataContract.Error = new ErrorDataContract();
                }
            }
            catch (Exception ex)
            {
                sequenceInstanceDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return sequenceInstanceDataContract;
        }

        // Records one trigger exception on the device and echoes back what the device stored. When
        // the device returns null, the returned contract keeps its default field values but still
        // carries a success Error, so a caller cannot tell "nothing recorded" from a failure by
        // Error alone.
        public TriggerExceptionDataContract SetInstanceState(Guid sequencePatternID, DateTime dateTime, DateTime userDateTime, TriggerExceptionType exceptionType)
        {
            TriggerExceptionDataContract triggerExceptionDataContract = new TriggerExceptionDataContract();

            try
            {
                TriggerExceptionBO triggerExceptionBO = null;

                lock (m_device)
                {
                    triggerExceptionBO = m_device.SetInstanceState(sequencePatternID, dateTime, userDateTime, exceptionType);

                    if (triggerExceptionBO != null)
                    {
                        triggerExceptionDataContract.Id = triggerExceptionBO.Id;
                        triggerExceptionDataContract.TriggerId = triggerExceptionBO.TriggerId;
                        triggerExceptionDataContract.ExceptionType = triggerExceptionBO.ExceptionType;
                        triggerExceptionDataContract.ExceptionDateTime = triggerExceptionBO.ExceptionDateTime;
                        triggerExceptionDataContract.UserDateTime = triggerExceptionBO.UserDateTime;
                    }

                    triggerExceptionDataContract.Error = new ErrorDataContract();
                }
            }
            catch (Exception ex)
            {
                triggerExceptionDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return triggerExceptionDataContract;
        }

        // Applies a batch of trigger exceptions one by one under a single lock. Items starts empty
        // and Error starts as `_Ok`; each item runs in its own try, so one failure does not stop
        // the rest. A failure overwrites Error, so after the loop Error reflects only the last
        // item that threw. Example: for three items where the second throws and the others return
        // non-null results, Items holds two entries and Error describes the second item's
        // exception. The argument and its Items list are dereferenced outside any try, so both
        // must be non-null.
        public TriggerExceptionsDataContract SetInstancesState(TriggerExceptionsDataContract triggerExceptionsDataContract)
        {
            TriggerExceptionsDataContract triggerExceptions = new TriggerExceptionsDataContract();
            triggerExceptions.Items = new List<TriggerExceptionDataContract>();
            triggerExceptions.Error = new ErrorDataContract(ErrorCode._Ok);

            lock (m_device)
            {
                triggerExceptionsDataContract.Items.ForEach(delegate(TriggerExceptionDataContract triggerExcep)
                {
                    try
                    {
                        // The incoming item's TriggerId is passed as the pattern identifier and
                        // its ExceptionDateTime as the instance date; the item's own Id is not
                        // passed to the device.
                        TriggerExceptionBO triggerExceptionBO = m_device.SetInstanceState(triggerExcep.TriggerId, triggerExcep.ExceptionDateTime, triggerExcep.UserDateTime, triggerExcep.ExceptionType);

                        // Only items for which the device returned a result are added, so Items
                        // can be shorter than the input even when Error is still `_Ok`.
                        if (triggerExceptionBO != null)
                        {
                            TriggerExceptionDataContract triggerExceptionDataContract = new TriggerExceptionDataContract();
                            triggerExceptionDataContract.Id = triggerExceptionBO.Id;
                            triggerExceptionDataContract.TriggerId = triggerExceptionBO.TriggerId;
                            triggerExceptionDataContract.ExceptionType = triggerExceptionBO.ExceptionType;
                            triggerExceptionDataContract.ExceptionDateTime = triggerExceptionBO.ExceptionDateTime;
                            triggerExceptionDataContract.UserDateTime = triggerExceptionBO.UserDateTime;

                            triggerExceptions.Items.Add(triggerExceptionDataContract);
                        }
                    }
                    catch (Exception ex)
                    {
                        triggerExceptions.Error = ErrorDataContract.ErrorContractFactory(ex);
                    }
                });
            }

            return triggerExceptions;
        }

        // Changes the mode of a sequence on the device. Success is reported with a
        // default-constructed ErrorDataContract; any exception from the device comes back as the
        // factory-built error.
        public ErrorDataContract SetSequenceMode(int sequenceID, SequenceMode sequenceMode)
        {
            try
            {
                lock (m_device)
                {
                    m_device.SetSequenceMode(sequenceID, sequenceMode);

                }

                return new ErrorDataContract();
            }
            catch (Exception ex)
            {
                return ErrorDataContract.ErrorContractFactory(ex);
            }
        }

        // Reads a sequence's mode. If the device throws, Mode keeps its default value and only
        // Error shows that the read failed.
        public SequenceModeDataContract GetSequenceMode(int sequenceID)
        {
            SequenceModeDataContract sequenceModeDataContract = new SequenceModeDataContract();
            try
            {
                lock (m_device)
                {
                    sequenceModeDataContract.Mode = m_device.GetSequenceMode(sequenceID);
                    sequenceModeDataContract.Error = new ErrorDataContract();
                }


            }
            catch (Exception ex)
            {
                sequenceModeDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
            }
            return sequenceModeDataContract;

        }



        #endregion




        // Returns every scheduled trigger the device holds, each with its trigger exceptions, as
        // data contracts. Exceptions are logged under this method's name and returned in Error.
        public ScheduledTriggersDataContract GetScheduledTriggers()
        {
            ScheduledTriggersDataContract scheduledTriggersDataContract = new ScheduledTriggersDataContract();

            try
            {
                lock (m_device)
                {
                    // The list is created before the device is queried, so if the query or a later
                    // copy throws, the caller still receives a non-null list, empty or holding the
                    // triggers copied so far.
                    scheduledTriggersDataContract.ScheduledTriggers = new List<ScheduledTriggerDataContract>();

                    List<ScheduledTriggerBO> scheduledTriggersBO = m_device.GetScheduledTriggers();

                    foreach (ScheduledTriggerBO scheduledTriggerBO in scheduledTriggersBO)
                    {
                        // Each trigger gets its own list, and it stays empty when the business
                        // object's TriggerExceptions is null, so callers always receive a non-null
                        // TriggerExceptions.
                        List<TriggerExceptionDataContract> triggerExceptions = new List<TriggerExceptionDataContract>();

                        if (scheduledTriggerBO.TriggerExceptions != null)
                        {
                            foreach (TriggerExceptionBO triggerExceptionBO in scheduledTriggerBO.TriggerExceptions)
                            {
                                TriggerExceptionDataContract triggerExceptionDataContract = new TriggerExceptionDataContract();
                                triggerExceptionDataContract.Id = triggerExceptionBO.Id;
                                triggerExceptionDataContract.TriggerId = triggerExceptionBO.TriggerId;
                                triggerExceptionDataContract.ExceptionDateTime = triggerExceptionBO.ExceptionDateTime;
                                triggerExceptionDataContract.UserDateTime = triggerExceptionBO.UserDateTime;
                                triggerExceptionDataContract.ExceptionType = triggerExceptionBO.ExceptionType;
                                triggerExceptions.Add(triggerExceptionDataContract);
                            }
                        }

                        // Field-by-field copy; a property added to ScheduledTriggerBO must also be
                        // added here and to the constructor calls in CreateScheduledSequence and
                        // CreateScheduledHouseStatus to travel in both directions.
                        ScheduledTriggerDataContract scheduledTriggerDataContract = new ScheduledTriggerDataContract();

                        scheduledTriggerDataContract.Id = scheduledTriggerBO.Id;
                        scheduledTriggerDataContract.BeginDate = scheduledTriggerBO.BeginDate;
                        scheduledTriggerDataContract.EndDate = scheduledTriggerBO.EndDate;
                        scheduledTriggerDataContract.EphemerideMode = scheduledTriggerBO.EphemerideMode;
                        scheduledTriggerDataContract.Recursivity = scheduledTriggerBO.Recursivity;
                        scheduledTriggerDataContract.Step = scheduledTriggerBO.Step;
                        scheduledTriggerDataContract.RankDay = scheduledTriggerBO.RankDay;
                        scheduledTriggerDataContract.Interval = scheduledTriggerBO.Interval;
                        scheduledTriggerDataContract.NumberOfExecutions = scheduledTriggerBO.NumberOfExecutions;
                        scheduledTriggerDataContract.Activated = scheduledTriggerBO.Activated;
                        scheduledTriggerDataContract.DatePart = scheduledTriggerBO.DatePart;
                        scheduledTriggerDataContract.DaysOfWeek = scheduledTriggerBO.DaysOfWeek;
                        scheduledTriggerDataContract.HourOffset = scheduledTriggerBO.HourOffset;
                        scheduledTriggerDataContract.MinuteOffset = scheduledTriggerBO.MinuteOffset;
                        scheduledTriggerDataContract.Target = scheduledTriggerBO.Target;
                        scheduledTriggerDataContract.TriggerExceptions = triggerExceptions;


                        scheduledTriggersDataContract.ScheduledTriggers.Add(scheduledTriggerDataContract);
                    }

                    // Set only after every trigger has been copied, so `_Ok` means the whole list
                    // is present.
                    scheduledTriggersDataContract.Error = new ErrorDataContract(ErrorCode._Ok, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerHost GetScheduledTriggers", ex);
                scheduledTriggersDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return scheduledTriggersDataContract;
        }

        // Lists the house-status changes the device has scheduled, each pairing a house status
        // with the trigger that fires it. It follows the same pattern as GetScheduledTriggers: the
        // list is created before the device call, errors are logged and returned in Error, and
        // `_Ok` is set only after all entries are copied.
        public HouseStatusTriggeredActionsDataContract GetScheduledHouseStatus()
        {
            HouseStatusTriggeredActionsDataContract houseStatusTriggeredActionsDataContract = new HouseStatusTriggeredActionsDataContract();

            try
            {
                lock (m_device)
                {
                    houseStatusTriggeredActionsDataContract.HouseStatusTriggeredActionBO = new List<HouseStatusTriggeredActionDataContract>();

                    List<HouseStatusTriggeredActionBO> houseStatusTriggeredActionBO = m_device.GetScheduledHouseStatus();

                    foreach (HouseStatusTriggeredActionBO houseStatusTriggered in houseStatusTriggeredActionBO)
                    {
                        HouseStatusTriggeredActionDataContract houseStatusTriggeredActionDataContract = new HouseStatusTriggeredActionDataContract();

                        houseStatusTriggeredActionDataContract.HouseStatus = houseStatusTriggered.HouseStatus;
                        houseStatusTriggeredActionDataContract.TriggerId = houseStatusTriggered.TriggerId;

                        houseStatusTriggeredActionsDataContract.HouseStatusTriggeredActionBO.Add(houseStatusTriggeredActionDataContract);
                    }

                    houseStatusTriggeredActionsDataContract.Error = new ErrorDataContract(ErrorCode._Ok, "OK");
                }

            }
            catch (Exception ex)
            {
                logger.Error("HomeServerHost GetScheduledHouseStatus", ex);
                houseStatusTriggeredActionsDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return houseStatusTriggeredActionsDataContract;
        }

        // Lists the sequence actions the device has scheduled, each with its trigger id. Unlike
        // the two methods above, the list is assigned after the device call, so if that call
        // throws, SequenceTriggeredActions keeps whatever value the contract's constructor gives
        // it.
        public SequenceTriggeredActionsDataContract GetScheduledActions()
        {
            SequenceTriggeredActionsDataContract sequenceTriggeredActionsDataContract = new SequenceTriggeredActionsDataContract();

            try
            {
                lock (m_device)
                {
                    List<SequenceTriggeredActionBO> sequenceTriggeredActionBO = m_device.GetScheduledActions();

                    sequenceTriggeredActionsDataContract.SequenceTriggeredActions = new List<SequenceTriggeredActionDataContract>();

                    foreach (SequenceTriggeredActionBO sequenceTriggered in sequenceTriggeredActionBO)
                    {
                        SequenceTriggeredActionDataContract sequenceTriggeredActionDataContract = new SequenceTriggeredActionDataContract();

                        // SequenceAction is copied only when present, leaving it null in the
                        // contract otherwise; TriggerId is copied in either case.
                        if (sequenceTriggered.SequenceAction != null)
                        {
                            sequenceTriggeredActionDataContract.SequenceAction = new SequenceActionDataContract();
                            sequenceTriggeredActionDataContract.SequenceAction.SequenceId = sequenceTriggered.SequenceAction.SequenceId;
                            sequenceTriggeredActionDataContract.SequenceAction.Action = sequenceTriggered.SequenceAction.Action;
                        }
                        sequenceTriggeredActionDataContract.TriggerId = sequenceTriggered.TriggerId;

                        sequenceTriggeredActionsDataContract.SequenceTriggeredActions.Add(sequenceTriggeredActionDataContract);
                    }

                    sequenceTriggeredActionsDataContract.Error = new ErrorDataContract(ErrorCode._Ok, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerHost GetScheduledActions", ex);
                sequenceTriggeredActionsDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return sequenceTriggeredActionsDataContract;
        }

        // Schedules a sequence action on the device from a trigger contract. A null contract is
        // rejected with `_InvalidParameter` without touching the device. Otherwise the contract is
        // converted to a ScheduledTriggerBO and passed to the device, and the same contract
        // instance the caller sent is returned with only its Error changed, set either to `_Ok` or
        // to the logged exception.
        public ScheduledTriggerDataContract CreateScheduledSequence(int sequenceId, ScheduledTriggerDataContract scheduledTriggerDataContract, SequenceAction sequenceAction)
        {
            if (scheduledTriggerDataContract != null)
            {
                try
                {
                    lock (m_device)
                    {

                        // A null TriggerExceptions in the request becomes an empty list, so the
                        // business object always receives a non-null list.
                        List<TriggerExceptionBO> triggerExceptions = new List<TriggerExceptionBO>();

                        if (scheduledTriggerDataContract.TriggerExceptions != null)
                        {
                            foreach (TriggerExceptionDataContract triggerExceptionDataContract in scheduledTriggerDataContract.TriggerExceptions)
                            {
                                // Each exception contract is rebuilt as a business object from its
                                // Id, TriggerId, dates and type, in the order the
                                // TriggerExceptionBO constructor takes them.
                                triggerExceptions.Add(new TriggerExceptionBO(triggerExceptionDataContract.Id,triggerExceptionDataContract.TriggerId, triggerExceptionDataContract.ExceptionDateTime, triggerExceptionDataContract.UserDateTime, triggerExceptionDataContract.ExceptionType));
                            }
                        }

                        // Arguments are positional and follow the same field order as the copy in
                        // GetScheduledTriggers; reordering them would silently swap values of the
                        // same type, such as BeginDate and EndDate or HourOffset and MinuteOffset.
                        ScheduledTriggerBO scheduledTriggerBO = new ScheduledTriggerBO(scheduledTriggerDataContract.Id, scheduledTriggerDataContract.BeginDate, scheduledTriggerDataContract.EndDate, scheduledTriggerDataContract.EphemerideMode, scheduledTriggerDataContract.Recursivity, scheduledTriggerDataContract.Step, scheduledTriggerDataContract.RankDay, scheduledTriggerDataContract.Interval, scheduledTriggerDataContract.NumberOfExecutions, scheduledTriggerDataContract.Activated, scheduledTriggerDataContract.DatePart, scheduledTriggerDataContract.DaysOfWeek, scheduledTriggerDataContract.HourOffset, scheduledTriggerDataContract.MinuteOffset, scheduledTriggerDataContract.Target, triggerExceptions);

                        m_device.CreateScheduledSequence(sequenceId, scheduledTriggerBO, sequenceAction);
                        scheduledTriggerDataContract.Error = new ErrorDataContract(ErrorCode._Ok, "OK");
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("HomeServerHost CreateScheduledSequence", ex);
                    scheduledTriggerDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
                }

                return scheduledTriggerDataContract;

            }
            return new ScheduledTriggerDataContract() { Error = new ErrorDataContract(ErrorCode._InvalidParameter) };
        }

        // Schedules a change to the given house status, building the trigger the same way as
        // CreateScheduledSequence. A null contract returns `_InvalidParameter` without any device
        // call; otherwise the caller's contract comes back with Error set to `_Ok` or to the
        // logged exception.
        public ScheduledTriggerDataContract CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerDataContract scheduledTriggerDataContract)
        {
            if (scheduledTriggerDataContract != null)
            {
                try
                {
                    lock (m_device)
                    {

                        List<TriggerExceptionBO> triggerExceptions = new List<TriggerExceptionBO>();

                        if (scheduledTriggerDataContract.TriggerExceptions != null)
                        {
                            foreach (TriggerExceptionDataContract triggerExceptionDataContract in scheduledTriggerDataContract.TriggerExceptions)
                            {
                                triggerExceptions.Add(new TriggerExceptionBO(triggerExceptionDataContract.Id,triggerExceptionDataContract.TriggerId, triggerExceptionDataContract.ExceptionDateTime, triggerExceptionDataContract.UserDateTime, triggerExceptionDataContract.ExceptionType));
                            }
                        }

                        ScheduledTriggerBO scheduledTriggerBO = new ScheduledTriggerBO(scheduledTriggerDataContract.Id, scheduledTriggerDataContract.BeginDate, scheduledTriggerDataContract.EndDate, scheduledTriggerDataContract.EphemerideMode, scheduledTriggerDataContract.Recursivity, scheduledTriggerDataContract.Step, scheduledTriggerDataContract.RankDay, scheduledTriggerDataContract.Interval, scheduledTriggerDataContract.NumberOfExecutions, scheduledTriggerDataContract.Activated, scheduledTriggerDataContract.DatePart, scheduledTriggerDataContract.DaysOfWeek, scheduledTriggerDataContract.HourOffset, scheduledTriggerDataContract.MinuteOffset, scheduledTriggerDataContract.Target, triggerExceptions);

                        m_device.CreateScheduledHouseStatus(houseStatus, scheduledTriggerBO);
                        scheduledTriggerDataContract.Error = new ErrorDataContract(ErrorCode._Ok, "OK");
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("HomeServerHost CreateScheduledHouseStatus", ex);
                    scheduledTriggerDataContract.Error = ErrorDataContract.ErrorContractFactory(ex);
                }

                return scheduledTriggerDataContract;
            }
            return new ScheduledTriggerDataContract() { Error = new ErrorDataContract(ErrorCode._InvalidParameter) };
        }

        // Asks the device to delete the triggers with the given ids, passing the list through
        // unchanged, so how null, empty or unknown ids are handled is decided by the device. Every
        // path assigns errorDataContract, either `_Ok` or the logged exception, so the initial
        // null is never returned.
        public ErrorDataContract RemoveScheduledTriggers(List<Guid> scheduledTriggersId)
        {
            ErrorDataContract errorDataContract = null;

            try
            {
                lock (m_device)
                {
                    m_device.RemoveScheduledTriggers(scheduledTriggersId);
                    errorDataContract = new ErrorDataContract(ErrorCode._Ok, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerHost RemoveScheduledTriggers", ex);
                errorDataContract = ErrorDataContract.ErrorContractFactory(ex);
            }

            return errorDataContract;
        }
    }
}
