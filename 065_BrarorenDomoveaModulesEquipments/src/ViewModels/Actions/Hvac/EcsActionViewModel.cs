/*
 * Exposes an ECS device action to the UI. ApplyProperties parses the device's "State",
 * "ECSSystemState" and "PriorityState" strings into bindable properties. Three lazily built
 * commands send actions back through DeviceService for the same Urn: two share
 * SetPriorityStateTargetMode with a different ECSState, and the third sends "Derogate" with no
 * parameters. Metadata updates are ignored, so only device properties change this view model.
 */
using System.Collections.Generic;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac
{
    public class EcsActionViewModel : DeviceActionViewModelBase
    {
        #region Members

        /// <summary>
        /// Last value parsed from "ECSSystemState". It is a plain cast from int, so a number with
        /// no named ECSState member is kept as it is.
        /// </summary>
        private ECSState m_EcsSystemState;

        private PriorityState m_PriorityState;

        private DelegateCommand m_SetAutoMode;

        private DelegateCommand m_SetDerogateMode;

        private DelegateCommand m_SetRethrowMode;

        /// <summary>
        /// True only when the device's "State" property parsed to exactly 1. Any other integer,
        /// such as 0 or 2, gives false.
        /// </summary>
        private bool m_State;

        #endregion

        #region Constructor

        /// <summary>
        /// The public entry fixes the action type to ActionType.Ecs. The protected overload lets a
        /// subclass pass its own type.
        /// </summary>
        public EcsActionViewModel(string urn)
            : this(urn, ActionType.Ecs)
        {
        }

        protected EcsActionViewModel(string urn, ActionType type)
            : base(urn, type)
        {
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the SetAutoMode command.
        /// </summary>
        /// <value>The SetAutoMode command.</value>
        public DelegateCommand SetAutoModeCommand
        {
            get
            {
                // Built on first read and cached, so the view always binds to the same command
                // instance. Both delegates capture ECSStateAuto.
                return m_SetAutoMode ?? (m_SetAutoMode = new DelegateCommand(() => SetPriorityStateTargetMode(ECSState.ECSStateAuto), () => CanSetPriorityStateTargetMode(ECSState.ECSStateAuto)));
            }
        }

        /// <summary>
        /// Gets the SetRethrowMode command.
        /// </summary>
        /// <value>The SetRethrowMode command.</value>
        public DelegateCommand SetRethrowModeCommand
        {
            get
            {
                // Same lazy pattern as the auto command, but the captured target is
                // ECSStateRethrow.
                return m_SetRethrowMode ?? (m_SetRethrowMode = new DelegateCommand(() => SetPriorityStateTargetMode(ECSState.ECSStateRethrow), () => CanSetPriorityStateTargetMode(ECSState.ECSStateRethrow)));
            }
        }

        /// <summary>
        /// Gets the SetDerogateMode command.
        /// </summary>
        /// <value>The SetDerogateMode command.</value>
        public DelegateCommand SetDerogateModeCommand
        {
            get
            {
                // Unlike the other two commands, this one bypasses SetPriorityStateTargetMode and
                // sends a parameterless "Derogate" action.
                return m_SetDerogateMode ?? (m_SetDerogateMode = new DelegateCommand(Derogate, CanDerogate));
            }
        }

        #endregion

        #region Properties

        public ECSState EcsSystemState
        {
            get
            {
                return m_EcsSystemState;
            }
            set
            {
                // The equality guard stops repeated device updates carrying the same value from
                // raising PropertyChanged again.
                if (m_EcsSystemState == value)
                {
                    return;
                }
                m_EcsSystemState = value;
                RaisePropertyChanged(()=> EcsSystemState);
            }
        }

        public bool State
        {
            get
            {
                return m_State;
            }
            set
            {
                if (m_State == value)
                {
                    return;
                }
                m_State = value;
                RaisePropertyChanged(()=> State);
            }
        }

        public PriorityState PriorityState
        {
            get
            {
                return m_PriorityState;
            }
            set
            {
                if (m_PriorityState == value)
                {
                    return;
                }
                m_PriorityState = value;
                RaisePropertyChanged(() => PriorityState);
            }
        }

        #endregion

        #region Overrides of ActionViewModelBase

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Always true, so the derogate command is never disabled. Nothing in this class raises
        /// CanExecuteChanged for it.
        /// </summary>
        private bool CanDerogate()
        {
            return true;
        }

        private void Derogate()
        {
            DeviceService.SendDeviceActionAsync(Urn, "Derogate", null);
        }

        /// <summary>
        /// The state argument is not read, so every target mode is allowed.
        /// </summary>
        private bool CanSetPriorityStateTargetMode(ECSState state)
        {
            return true;
        }

        private void SetPriorityStateTargetMode(ECSState state)
        {
            // The single parameter is keyed by the ECSActionParameters.ECSState code, and its
            // value is the enum serialized as an int. For example, the auto command sends
            // Serializer.Serialize((int)ECSState.ECSStateAuto). The returned value of the send
            // call is not used.
            DeviceService.SendDeviceActionAsync(Urn, "SetPriorityStateTarget", 
                new Dictionary<int, string> { { (int)ECSActionParameters.ECSState, Serializer.Serialize((int)state) } });

        }

        #endregion

        #region Overrides of DeviceActionViewModelBase

        /// <summary>
        /// Applies the properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            int state;
            // Each key is applied only when it is present and parses as an integer. A missing or
            // non-numeric value leaves the previous property value untouched.
            if (properties.Properties.ContainsKey("State") && int.TryParse(properties.Properties["State"], out state))
            {
                State = state == 1;
            }

            int ecsSystemState;
            if (properties.Properties.ContainsKey("ECSSystemState") && int.TryParse(properties.Properties["ECSSystemState"], out ecsSystemState))
            {
                EcsSystemState = (ECSState) ecsSystemState;
            }
            int priorityState;
            if (properties.Properties.ContainsKey("PriorityState") && int.TryParse(properties.Properties["PriorityState"], out priorityState))
            {
                // Parsed into this class's own PriorityState property; the cast is not
                // range-checked.
                PriorityState = (PriorityState) priorityState;
            }

            // Base handling runs only after the three local properties have been updated.
            base.ApplyProperties(properties);
        }

        /// <summary>
        /// Applies the properties.
        /// </summary>
        /// <param name="metadata">The bag.</param>
        public override void ApplyProperties(Business.HouseConfig.Models.MetadataCollection metadata)
        {
            //Do Nothing, Ecs changes only use "read properties"
        }
        #endregion
    }
}
