/*
 * Reuses the on/off action view model for a global mode selector device. Only the action type and
 * device type passed to the base constructor change; commands and property handling are all
 * inherited from OnOffActionViewModel.
 */
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac
{
    public class GlobalModeSelectorActionViewModel : OnOffActionViewModel
    {
        #region Constructor

        /// <summary>
        /// Takes only the URN; both type arguments are fixed to GlobalModeSelector.
        /// </summary>
        public GlobalModeSelectorActionViewModel(string urn)
            : base(urn, ActionType.GlobalModeSelector, DeviceType.GlobalModeSelector)
        {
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
    }
}
