using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand
{
    /// <summary>
    /// View model for a global command of devices
    /// </summary>
    public abstract class GlobalDeviceCommandViewModel : BrarorenViewModelBase
    {
        #region Fields
        /// <summary>
        /// Field for view command
        /// </summary>
        private DelegateCommand m_ShowAssociatedDeviceCommand;
        /// <summary>
        /// Indicator for the global command
        /// </summary>
        protected readonly DeviceIndicatorViewModelBase m_Indicator;

        /// <summary>
        /// Action for the global command
        /// </summary>
        private readonly DeviceActionViewModelBase m_Action;

        /// <summary>
        /// The global command type
        /// </summary>
        private readonly GlobalCommandType m_GlobalCommandType;

        /// <summary>
        /// Field for Profile and blackMode wrapper service
        /// </summary>
        private IProfileWrapperService m_ProfileService;

        /// <summary>
        /// Field for resizing service
        /// </summary>
        private ISizeService m_SizeService;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of an GlobalDeviceCommandViewModel
        /// </summary>
        /// <param name="sizeService">The size service.</param>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="groupId">The group id.</param>
        /// <param name="globalCommandType">Type of the global command.</param>
        /// <param name="indicator">The indicator.</param>
        /// <param name="action">The action.</param>
        protected GlobalDeviceCommandViewModel(ISizeService sizeService, IProfileWrapperService profileWrapperService, string groupId, GlobalCommandType globalCommandType, DeviceIndicatorViewModelBase indicator, DeviceActionViewModelBase action)
        {
            // Both services are required arguments. A null value throws here, before any field is
            // set.
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");

            // groupId is stored without any null check.
            GroupId = groupId;

            m_GlobalCommandType = globalCommandType;
            // indicator and action may be null. ApplyProperties checks each one before using it.
            m_Action = action;
            m_Indicator = indicator;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the group id.
        /// </summary>
        /// <value>The group id.</value>
        public string GroupId { get; private set; }

        /// <summary>
        /// Gets the type of the global command.
        /// </summary>
        public GlobalCommandType CommandType
        {
            get
            {
                return m_GlobalCommandType;
            }
        }

        /// <summary>
        /// Gets the indicator.
        /// </summary>
        /// <value>The indicator.</value>
        public DeviceIndicatorViewModelBase Indicator
        {
            get
            {
                return m_Indicator;
            }
        }

        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>The action.</value>
        public DeviceActionViewModelBase Action
        {
            get
            {
                return m_Action;
            }
        }
        /// <summary>
        /// Gets the profile and blackMode service.
        /// </summary>
        /// <value>The profile wrapper service.</value>
        public IProfileWrapperService ProfileWrapperService
        {
            get
            {
                // The service is resolved from the global ServiceLocator on first access and then
                // cached. The constructor argument of the same type is not stored in this field.
                return m_ProfileService ?? (m_ProfileService = ServiceLocator.Current.GetInstance<IProfileWrapperService>());
            }
        }

        /// <summary>
        /// Gets the resize service.
        /// </summary>
        /// <value>The size service.</value>
        public ISizeService SizeService
        {
            get
            {
                // Same lazy lookup as ProfileWrapperService. The instance is resolved once and
                // then reused.
                return m_SizeService ?? (m_SizeService = ServiceLocator.Current.GetInstance<ISizeService>());
            }
        }
  #endregion Properties


        /// <summary>
        /// Gets the command showing the associated devices when the rights allow it.
        /// </summary>
        public DelegateCommand ShowAssociatedCommand
        {
            // The command is created once on first access and reused after that. It always goes
            // through the permission check and never calls ShowAssociatedDevices directly.
            get { return m_ShowAssociatedDeviceCommand ?? (m_ShowAssociatedDeviceCommand = new DelegateCommand(CheckPermissionForShowAssociatedDevices)); }
        }

        /// <summary>
        /// Applies the properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public virtual void ApplyProperties(DeviceProperties properties)
        {
            // The same properties are applied to the indicator first, then to the action. Either
            // one may be absent.
            if (m_Indicator != null)
            {
                m_Indicator.ApplyProperties(properties);
            }

            if (m_Action != null)
            {
                m_Action.ApplyProperties(properties);
            }
        }
        #region Methods
        /// <summary>
        /// Show the devices associated to the selected global command.
        /// </summary>
        protected abstract void ShowAssociatedDevices();

        /// <summary>
        /// Checks the permission for show associated devices.
        /// </summary>
        protected void CheckPermissionForShowAssociatedDevices()
        {
           // If there is no current profile, or devices are not displayed for it, the command does
           // nothing and gives no feedback.
           if (ProfileWrapperService.CurrentProfile != null && ProfileWrapperService.CurrentProfile.IsDevicesDisplayed)
           {
              ShowAssociatedDevices();
           }
        }
        #endregion Methods
    }
}
