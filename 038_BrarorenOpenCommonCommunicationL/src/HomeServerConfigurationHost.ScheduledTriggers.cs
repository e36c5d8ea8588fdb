/*
 * Exposes sequence scheduling and house-status scheduling over the socket configuration host by
 * forwarding each request to m_DeviceEngine.HomeServer and wrapping the result in a data contract.
 * Every method takes the lock on m_DeviceEngine around the engine call, so these requests run one
 * at a time with any other code that locks the same object. On success most methods set an
 * ErrorDataContract of ErrorCode.OK with "OK". On any exception they log it and return
 * ExceptionConverter.ExceptionToErrorContract(exc), so the caller gets the failure as a value
 * rather than a thrown exception. SetSequenceTriggers is the one method that combines several
 * engine calls, applying a batch of scheduled-trigger changes and an optional cyclic-trigger
 * change to one sequence.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.DeviceEngine;
using log4net;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// Class Implementation of a Configuration Host
    /// </summary>
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IETSInstallationServiceContract, IMeasuringServiceContractV3, IEasyServiceContract, IDatabaseServiceContractV2, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract, IProfileServiceContractV9, IResourceServiceContract, ISequenceServiceContract, ISettingsServiceContractV5, IExtendedSystemServiceContract, IVideoCamerasServiceContractV4
    {
        #region SequenceManager

        /// <summary>
        /// Looks up the action that ties a cyclic trigger to a sequence. If the engine throws,
        /// SequenceTriggeredAction keeps whatever the contract's constructor gave it, and only
        /// Error reports the outcome.
        /// </summary>
        public SequenceTriggeredActionDataContract GetCyclicAction(Guid triggerId, int sequenceId)
        {
            SequenceTriggeredActionDataContract sequenceTriggeredActionDataContract = new SequenceTriggeredActionDataContract();
            try
            {
                // Holding the engine lock keeps this read from overlapping with any writer that
                // also locks m_DeviceEngine, such as the add and remove methods below.
                lock (m_DeviceEngine)
                {
                    sequenceTriggeredActionDataContract.SequenceTriggeredAction = m_DeviceEngine.HomeServer.GetCyclicAction(triggerId, sequenceId);
                    // The OK error is assigned only after the engine call returns, so a thrown
                    // exception skips it and the catch block fills Error instead.
                    sequenceTriggeredActionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager GetCyclicAction", exc);
                // Converting rather than rethrowing means the socket caller always receives a
                // contract, with the failure described in Error.
                sequenceTriggeredActionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return sequenceTriggeredActionDataContract;
        }

        /// <summary>
        /// Links a sequence to a cyclic trigger with the given action through the engine and
        /// returns the created link. The arguments are passed on unchecked, so any validation
        /// happens in the engine.
        /// </summary>
        public SequenceTriggeredActionDataContract AddCyclicAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction)
        {
            SequenceTriggeredActionDataContract sequenceTriggeredActionDataContract = new SequenceTriggeredActionDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceTriggeredActionDataContract.SequenceTriggeredAction = m_DeviceEngine.HomeServer.AddCyclicAction(triggerId, sequenceId, sequenceAction);
                    sequenceTriggeredActionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager AddCyclicAction", exc);
                sequenceTriggeredActionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return sequenceTriggeredActionDataContract;
        }

        /// <summary>
        /// Removes the cyclic action for the trigger and sequence pair and reports the engine's
        /// integer result. On failure integer is left at the value set by the contract's
        /// constructor.
        /// </summary>
        public IntegerDataContract RemoveCyclicAction(Guid triggerId, int sequenceId)
        {
            IntegerDataContract integerDC = new IntegerDataContract();
            try
            {
                lock(m_DeviceEngine)
                {
                    integerDC.integer = m_DeviceEngine.HomeServer.RemoveCyclicAction(triggerId, sequenceId);
                    integerDC.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }

            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager RemoveCyclicAction", exc);
                integerDC.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return integerDC;
        }

        /// <summary>
        /// Asks the engine to create a cyclic trigger for the sequence from the supplied business
        /// object and returns the trigger the engine produced.
        /// </summary>
        public CyclicTriggerDataContract CreateCyclicSequence(int sequenceId, CyclicTriggerBO cyclicTriggerBO)
        {
            CyclicTriggerDataContract cyclicTriggerDataContract = new CyclicTriggerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    cyclicTriggerDataContract.CyclicTrigger = m_DeviceEngine.HomeServer.CreateCyclicSequence(sequenceId, cyclicTriggerBO);
                    cyclicTriggerDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager CreateCyclicSequence", exc);
                cyclicTriggerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return cyclicTriggerDataContract;
        }

        /// <summary>
        /// Returns every scheduled trigger the engine knows, as a single list inside the contract.
        /// </summary>
        public ScheduledTriggersDataContract GetScheduledTriggers()
        {
            ScheduledTriggersDataContract scheduledTriggersDataContract = new ScheduledTriggersDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    scheduledTriggersDataContract.ScheduledTriggers = m_DeviceEngine.HomeServer.GetScheduledTriggers();
                    scheduledTriggersDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager GetScheduledTriggers", exc);
                scheduledTriggersDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return scheduledTriggersDataContract;
        }

        /// <summary>
        /// Hands the list of trigger ids to the engine unchanged as one batched call and returns
        /// its integer result. SetSequenceTriggers reuses the same engine call for its removals.
        /// </summary>
        public IntegerDataContract RemoveScheduledTriggers(List<Guid> scheduledTriggersId)
        {
            IntegerDataContract integerDC = new IntegerDataContract();
            try
            {
                lock(m_DeviceEngine)
                {
                    integerDC.integer = m_DeviceEngine.HomeServer.RemoveScheduledTriggers(scheduledTriggersId);
                    integerDC.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager RemoveScheduledTriggers", exc);
                integerDC.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return integerDC;
        }

        /// <summary>
        /// Updates an existing scheduled trigger. The method returns only an ErrorDataContract
        /// because the engine call returns nothing that is passed back.
        /// </summary>
        public ErrorDataContract SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger)
        {
            try
            {
                lock(m_DeviceEngine)
                {
                    m_DeviceEngine.HomeServer.SetScheduledTrigger(scheduledTrigger);
                    // Returning from inside the lock is allowed, because the lock is released as
                    // control leaves the block on both the normal and the exception path.
                    return new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager SetScheduledTrigger", exc);
                return ExceptionConverter.ExceptionToErrorContract(exc);
            }
        }

        /// <summary>
        /// Passes all thirteen schedule parameters to the engine in the same order and returns the
        /// trigger it builds. None of them is checked here.
        /// </summary>
        public ScheduledTriggerDataContract AddScheduledTrigger(DateTime beginDate, DateTime endDate, int ephemeride, RecursivityMode recursivity, int step, RankDay rankDay, System.TimeSpan interval, int numberOfExecutions, DateTimeComponent datePart, List<DayOfWeek> daysOfWeek, int hourOffset, int minuteOffset, int target)
        {
            ScheduledTriggerDataContract scheduledTriggerDataContract = new ScheduledTriggerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    scheduledTriggerDataContract.ScheduledTrigger = m_DeviceEngine.HomeServer.AddScheduledTrigger(beginDate, endDate, ephemeride, recursivity, step, rankDay, interval, numberOfExecutions, datePart, daysOfWeek, hourOffset, minuteOffset, target);
                    scheduledTriggerDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager AddScheduledTrigger", exc);
                scheduledTriggerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return scheduledTriggerDataContract;
        }

        /// <summary>
        /// Returns every scheduled action through the plural contract, in contrast to
        /// GetScheduledAction, which returns a single trigger and sequence pair.
        /// </summary>
        public SequenceTriggeredActionsDataContract GetScheduledActions()
        {
            SequenceTriggeredActionsDataContract sequenceTriggeredActionDataContract = new SequenceTriggeredActionsDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceTriggeredActionDataContract.SequenceTriggeredActions = m_DeviceEngine.HomeServer.GetScheduledActions();
                    sequenceTriggeredActionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager GetScheduledActions", exc);
                sequenceTriggeredActionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return sequenceTriggeredActionDataContract;
        }

        /// <summary>
        /// Fetches the one scheduled action linking the given trigger to the given sequence.
        /// </summary>
        public SequenceTriggeredActionDataContract GetScheduledAction(Guid triggerId, int sequenceId)
        {
            SequenceTriggeredActionDataContract sequenceTriggeredActionDataContract = new SequenceTriggeredActionDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceTriggeredActionDataContract.SequenceTriggeredAction = m_DeviceEngine.HomeServer.GetScheduledAction(triggerId, sequenceId);
                    sequenceTriggeredActionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager GetScheduledAction", exc);
                sequenceTriggeredActionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return sequenceTriggeredActionDataContract;
        }

        /// <summary>
        /// Removes the scheduled action for the trigger and sequence pair and returns the engine's
        /// integer result. On failure integer is left as the constructor set it.
        /// </summary>
        public IntegerDataContract RemoveScheduledAction(Guid triggerId, int sequenceId)
        {
            IntegerDataContract integerDC = new IntegerDataContract();
            try
            {
                lock(m_DeviceEngine)
                {
                    integerDC.integer = m_DeviceEngine.HomeServer.RemoveScheduledAction(triggerId, sequenceId);
                    integerDC.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager RemoveScheduledAction", exc);
                integerDC.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return integerDC;
        }

        /// <summary>
        /// Links a scheduled trigger to a sequence with the given action. SetSequenceTriggers calls
        /// the engine's version of this with SequenceAction.ON for each newly added trigger.
        /// </summary>
        public SequenceTriggeredActionDataContract AddScheduledAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction)
        {
            SequenceTriggeredActionDataContract sequenceTriggeredActionDataContract = new SequenceTriggeredActionDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    sequenceTriggeredActionDataContract.SequenceTriggeredAction = m_DeviceEngine.HomeServer.AddScheduledAction(triggerId, sequenceId, sequenceAction);
                    sequenceTriggeredActionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager AddScheduledAction", exc);
                sequenceTriggeredActionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return sequenceTriggeredActionDataContract;
        }

        /// <summary>
        /// Applies a client's edit of one sequence's triggers. Each entry's Modification decides
        /// whether it is removed, updated or added, and the cyclic trigger is handled the same way.
        /// When nothing throws, the returned error is the one built by the parameterless
        /// constructor, not the ErrorCode.OK contract the other methods return.
        /// </summary>
        public ErrorDataContract SetSequenceTriggers(int sequenceId, List<ScheduledTriggerDataContract> scheduledTriggers, CyclicTriggerDataContract cyclicTrigger)
        {
            ErrorDataContract errorDataContract;
            List<ScheduledTriggerDataContract> triggerList;
            errorDataContract = new ErrorDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                // When sequenceId is zero or negative, no engine call is made and the default
                // error contract is returned.
                if (sequenceId > 0)
                {
                    // A null scheduledTriggers list throws at this Count and comes back as a
                    // converted error. An empty list skips straight to the cyclic trigger.
                    if (scheduledTriggers.Count > 0)
                    {
                        //put REMOVED triggers aside
                        triggerList = scheduledTriggers.FindAll(delegate(ScheduledTriggerDataContract triggerDC) { return triggerDC.Modification == ChangeActionEvent.REMOVED; });
                        //remove REMOVED triggers with guid
                        if (triggerList.Count > 0)
                        {
                            // For example, two REMOVED entries, one UPDATED and one ADDED lead to
                            // one RemoveScheduledTriggers call with two ids, one
                            // SetScheduledTrigger call, and one AddScheduledTrigger plus
                            // AddScheduledAction pair. Entries with any other Modification value
                            // are skipped.
                            List<Guid> guidToRemove = new List<Guid>();
                            triggerList.ForEach(delegate(ScheduledTriggerDataContract triggerDC) { guidToRemove.Add(triggerDC.ScheduledTrigger.Id); });
                            // All removals go to the engine as a single batch and run before the
                            // updates and additions.
                            m_DeviceEngine.HomeServer.RemoveScheduledTriggers(guidToRemove);
                        }

                        //select UPDATED triggers
                        triggerList = scheduledTriggers.FindAll(delegate(ScheduledTriggerDataContract triggerDC) { return triggerDC.Modification == ChangeActionEvent.UPDATED; });
                        //for every UPDATED trigger set as scheduled trigger
                        triggerList.ForEach(delegate(ScheduledTriggerDataContract triggerDC)
                        {
                            // Updates are applied one trigger at a time. They only change the
                            // trigger itself, and the actions that link it to sequences are left
                            // as they are.
                            m_DeviceEngine.HomeServer.SetScheduledTrigger(triggerDC.ScheduledTrigger);
                        });

                        //select ADDED triggers
                        triggerList = scheduledTriggers.FindAll(delegate(ScheduledTriggerDataContract triggerDC) { return triggerDC.Modification == ChangeActionEvent.ADDED; });
                        //for every ADDED trigger add scheduled trigger
                        triggerList.ForEach(delegate(ScheduledTriggerDataContract triggerDC)
                        {
                            // If any call in these loops throws, the changes already applied stay
                            // in place, because this method does nothing to undo them.
                            m_DeviceEngine.HomeServer.AddScheduledTrigger(triggerDC.ScheduledTrigger);
                            // The action is linked by the Id carried on the client's trigger
                            // object, so that Id must be the one the trigger is stored under for
                            // the link to match.
                            m_DeviceEngine.HomeServer.AddScheduledAction(triggerDC.ScheduledTrigger.Id, sequenceId, SequenceAction.ON);
                        });
                    }
                    // A null cyclicTrigger means the sequence's cyclic schedule is left untouched.
                    if (cyclicTrigger != null)
                    {
                        switch (cyclicTrigger.Modification)
                        {
                            //add cyclic trigger
                            case ChangeActionEvent.ADDED:
                                m_DeviceEngine.HomeServer.AddCyclicTrigger(cyclicTrigger.CyclicTrigger);
                                // Adding a cyclic trigger also links it to the sequence with
                                // SequenceAction.ON, matching how added scheduled triggers are
                                // handled above.
                                m_DeviceEngine.HomeServer.AddCyclicAction(cyclicTrigger.CyclicTrigger.Id, sequenceId, SequenceAction.ON);
                                break;
                            //update cyclic trigger
                            case ChangeActionEvent.UPDATED:
                                // An update replaces only the cyclic trigger's definition and
                                // creates no new action link.
                                m_DeviceEngine.HomeServer.SetCyclicTrigger(cyclicTrigger.CyclicTrigger);
                                break;
                            //remove cyclic trigger
                            case ChangeActionEvent.REMOVED:
                                // Removal goes through the list-based engine call, wrapped in a
                                // list of one id. No cyclic action removal is made here.
                                m_DeviceEngine.HomeServer.RemoveCyclicTriggers(new List<Guid>() { cyclicTrigger.CyclicTrigger.Id });
                                break;
                            // Any other Modification value leaves the cyclic trigger unchanged.
                            default:
                                break;
                        }
                    }
                }
                }
            }
            catch (Exception exc)
            {
                // The message carries an "ERROR :" prefix that the other methods' log messages do
                // not have.
                logger.Error("ERROR : SequenceManager SetSequenceTriggers", exc);
                errorDataContract = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return errorDataContract;
        }

        #endregion SequenceManager

        #region HouseStatusTriggersManager

        /// <summary>
        /// Returns all scheduled house-status actions in one contract, using the same lock and
        /// error wrapping as the sequence methods.
        /// </summary>
        public HouseStatusTriggeredActionsDataContract GetScheduledHouseStatus()
        {
            HouseStatusTriggeredActionsDataContract houseStatusTriggeredActionDataContract = new HouseStatusTriggeredActionsDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    houseStatusTriggeredActionDataContract.HouseStatusTriggeredActionBO = m_DeviceEngine.HomeServer.GetScheduledHouseStatus();
                    houseStatusTriggeredActionDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager GetScheduledHouseStatus", exc);
                houseStatusTriggeredActionDataContract.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return houseStatusTriggeredActionDataContract;
        }

        /// <summary>
        /// Removes the link between a trigger and a house status and returns the engine's integer
        /// result.
        /// </summary>
        public IntegerDataContract RemoveScheduledHouseStatus(Guid triggerId, int houseStatus)
        {
            IntegerDataContract integerDC = new IntegerDataContract();
            try
            {
                lock(m_DeviceEngine)
                {
                    integerDC.integer = m_DeviceEngine.HomeServer.RemoveScheduledHouseStatus(triggerId, houseStatus);
                    integerDC.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager RemoveScheduledHouseStatus", exc);
                integerDC.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                // Unlike the other remove methods, a failure here explicitly sets integer to 0, so
                // callers see 0 whenever Error is not OK.
                integerDC.integer = 0;
            }
            return integerDC;
        }

        /// <summary>
        /// Links a trigger to a house status through the engine and returns the created link. On
        /// failure HouseStatusTriggeredAction keeps its constructor value.
        /// </summary>
        public HouseStatusTriggeredActionDataContract AddScheduledHouseStatus(Guid triggerId, int houseStatus)
        {
            HouseStatusTriggeredActionDataContract hcDC = new HouseStatusTriggeredActionDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    hcDC.HouseStatusTriggeredAction = m_DeviceEngine.HomeServer.AddScheduledHouseStatus(triggerId, houseStatus);
                    hcDC.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception exc)
            {
                logger.Error("SequenceManager AddScheduledHouseStatus", exc);
                hcDC.Error = ExceptionConverter.ExceptionToErrorContract(exc);
            }
            return hcDC;
        }
        #endregion HouseStatusTriggersManager
    }
}
