/*
 * Base view model for actions tied to a device identified by its URN. Subclasses must apply a
 * metadata collection and may override the DeviceProperties overload. The device service is
 * resolved through the service locator only when first needed.
 */
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using CommonServiceLocator;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common
{
    public abstract class DeviceActionViewModelBase : ActionViewModelBase
    {

        //--- MEMBERS ---
        private IDeviceWrapperService m_DeviceService;
        /// <summary>
        /// Protected state that subclasses fill and read in their ApplyProperties overrides; the
        /// base class only assigns Urn.
        /// </summary>
        protected MetadataCollection Metadatas;
        protected string Urn;
        protected DeviceProperties DeviceProperties;

        //--- CONSTRUCTORS ---
        protected DeviceActionViewModelBase(string urn, ActionType actionType)
            : base(actionType)
        {
            Urn = urn;


        }

        /// <summary>
        /// Required in every subclass, unlike the DeviceProperties overload below, which does
        /// nothing unless overridden.
        /// </summary>
        public abstract void ApplyProperties(MetadataCollection metadata);

        protected IDeviceWrapperService DeviceService
        {
            get
            {
                // Cached per instance after the first lookup, unlike the static size service in
                // the base class.
                return m_DeviceService ?? (m_DeviceService = ServiceLocator.Current.GetInstance<IDeviceWrapperService>());
            }
        }

        //--- METHODES ---
        public override void Cleanup()
        {
            base.Cleanup();
        }

     
        public virtual void ApplyProperties(DeviceProperties properties)
        {
          
        }
    }
}
