/*
 * Dispatches the engine's subscribed gateway messages to time-program handlers chosen by each
 * message's runtime type. The constructor creates a configuration helper and a generator that both
 * hold this engine, registers seven message types and hooks the data layer's server-change event.
 * When a server is deleted, and on day or system-time changes, the engine forces a new calculation
 * of the next steps through GetNextSteps(true). Each message in a batch is marked before its
 * handler runs and acknowledged afterwards, so handlers always run between those two calls.
 */
using System;
using System.Collections.Generic;
using log4net;
using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    public partial class TimeProgramEngine : ASubscriber,
                                     IEngine,
                                     ITimeProgramEngine,
                                     ITimeProgramConfiguration,
                                     ITimeProgramRuntime
    {
        private readonly InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();

        #region Constants

        //MAX Values
        private const int TIME_PROGRAMS_MAX_ITEMS = 50;
        private const int STEPS_BY_TIME_PROGRAM_MAX_ITEMS = 100;
        private const int STEP_ACTIONS_BY_TIME_PROGRAM_MAX_ITEMS = 100;
        private const int STEP_ACTIONS_MAX_ITEMS = 5000;
        private const int STEP_ACTIONS_BY_STEP_MAX_ITEMS = 100;
        private const int WEEK_MODELS_MAX_ITEMS = 50;

        public const string WEEK_MODEL_DEFAULT_NAME = "_defaultweek";
        public const string WEEK_MODEL_DEFAULT_DESCRIPTION = "_defaultweekdescription";

        public const string ENGINEID = "TimeProgramEngine";

        #endregion

        #region Fields
        private TimeProgramProcessor m_TimeProgramProcessor;
        private readonly List<Guid> m_RegisteredSchedulerTimeTasks = new List<Guid>();

        private readonly TimeProgramConfiguration m_TimeProgramConfiguration;
        private readonly TimeProgramGenerator m_TimeProgramGenerator;
        private bool m_IsRunning;
        private List<StepSent> m_StepsSent = new List<StepSent>();
        private Dictionary<int,List<string>> m_TimeProgramRDeviceSubscribeMessage=new Dictionary<int,List<string>>();
        private List<DeviceSubscribeMessage> m_subscribeMessages=new List<DeviceSubscribeMessage>();
        #endregion

        #region Constructor
        public TimeProgramEngine()
        {
            // Both helpers take this engine as an argument, so they are built here: a C# field
            // initializer cannot refer to this.
            m_TimeProgramConfiguration = new TimeProgramConfiguration(this);
            m_TimeProgramGenerator = new TimeProgramGenerator(this);
            
            // Each type added here has a matching Case branch in TreatMessage.
            m_SubscribedTypeList.AddRange(new Type[]{
                                                        typeof(PlayStepsMessage),
                                                        typeof(StartRecordingMessage),
                                                        typeof(EndRecordingMessage),
                                                        typeof(DayHasChangedMessage),
                                                        typeof(MonthHasChangedMessage),
                                                        typeof(SystemTimeHasChangedMessage),
                                                        typeof(DeviceReadResponseMessage)
                                                     });
            // From construction on, a server change in the data layer calls
            // OnDataLayerServerChanged.
            DALAccessor.Instance.DataLayer.ServerChanged += OnDataLayerServerChanged;
        }
        #endregion

        #region Events

        private void OnDataLayerServerChanged(ChangeActionEvent sourceEvent, ServerBOV4 source)
        {
            // Any exception is logged and swallowed, so a failed recalculation does not propagate
            // back into the data layer that raised the event.
            try
            {
                // Only deletions matter here; added or changed servers leave the step schedule as
                // it is.
                if (sourceEvent == ChangeActionEvent.Deleted)
                {
                    GetNextSteps(true);
                }
            }
            catch (Exception ex)
            {
                logger.Error("TimeProgramEngine OnDataLayerServerChanged " + ex.Message,ex);
            }
        }

        #endregion

        #region Messaging Override

        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            // Messages are handled one at a time in list order, each fully treated before the next
            // starts.
            gatewayMessages.ForEach(gatewayMessage =>
            {
                // Marking and acknowledging bracket the handler; there is no try block, so if a
                // handler throws, the acknowledgement is skipped and the exception leaves ForEach,
                // and the rest of the batch is not treated.
                MarkLastMessageTreat(gatewayMessage);

                // Dispatch is by the message's runtime type; a type with no Case reaches the empty
                // Default and is only marked and acknowledged.
                new SwitchObject(gatewayMessage)
                    //Treat Play Steps Message
                    .Case<PlayStepsMessage>(() => TreatPlayStepsMessage(gatewayMessage as PlayStepsMessage))
                    .Case<MonthHasChangedMessage>(() => CleanWeekHistories())
                    .Case<DayHasChangedMessage>(() =>
                    {
                        // Exceptions are cleaned first, so the forced GetNextSteps call works on
                        // the state left after cleaning.
                        CleanProgramExceptions();
                        GetNextSteps(true);
                    })
                    .Case<SystemTimeHasChangedMessage>(() => GetNextSteps(true))
                    .Case<StartRecordingMessage>(() => TreatStartRecordingMessage(gatewayMessage as StartRecordingMessage))
                    .Case<EndRecordingMessage>(() => TreatEndRecordingMessage(gatewayMessage as EndRecordingMessage))
                    .Case<DeviceReadResponseMessage>(() => TreatDeviceReadResponseMessage(gatewayMessage as DeviceReadResponseMessage))
                    .Default(() => { });

                AckLastMessageTreat();
            });
        }
        #endregion
    }
}
