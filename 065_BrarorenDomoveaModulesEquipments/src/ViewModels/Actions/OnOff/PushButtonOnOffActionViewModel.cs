using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff
{
    /// <summary>
    /// The view model class for the Push Button device.
    /// </summary>
    public class PushButtonOnOffActionViewModel : OnOffActionViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PushButtonOnOffActionViewModel"/> class.
        /// </summary>
        /// <param name="urn">The URN.</param>
        public PushButtonOnOffActionViewModel(string urn)
            : base(urn, ActionType.OnOff, DeviceType.PushButton)
        {
            // Metadata keys and default label values for the push button's custom on and off
            // labels.
            CustomLabelOffMetadataKey = "CustomButtonLabelOFF";
            CustomLabelOnMetadataKey = "CustomButtonLabelON";
            DefaultValueForCustomLabelOn = "PBCustomButtonLabelON";
            DefaultValueForCustomLabelOff = "PBCustomButtonLabelOFF";
        }

        /// <summary>
        /// Called when this object is requested to cleanup any resources.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }
    }
}
