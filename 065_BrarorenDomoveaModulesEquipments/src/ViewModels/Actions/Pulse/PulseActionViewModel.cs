/*
 * Backs a single pulse button: PulseCommand sends the "Pulse" action for the Urn, and OnLabel
 * supplies the button caption. The caption comes from the "CustomButtonLabelON" metadata entry,
 * which either ApplyProperties overload copies into OnLabel. When that entry is absent, empty or
 * still the placeholder constant, the localized default from DevicesResources is shown instead.
 * UpdateCulture re-raises OnLabel so that a fallback caption is re-read in the new culture.
 */
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using System.Globalization;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Pulse
{
    public class PulseActionViewModel : DeviceActionViewModelBase
    {
		#region Members

	    /// <summary>
	    /// Placeholder value meaning no custom caption was entered; OnLabel treats it the same as
	    /// null or empty.
	    /// </summary>
	    private const string DefaultValueForCustomOnLabel = "PuBCustomButtonLabelON";
	    private string m_OnLabel;
		#endregion
   
        public PulseActionViewModel(string urn) : this(urn,ActionType.Pulse)
        {}

        protected PulseActionViewModel(string urn, ActionType type) : base(urn,type)
        {}

        #region Command

        private DelegateCommand m_PulseCommand;
        public DelegateCommand PulseCommand
        {
            get { return m_PulseCommand ?? (m_PulseCommand = new DelegateCommand(Pulse, CanPulse)); }
        }

        #endregion

        #region Properties

        #region OnLabel


	    public string OnLabel
	    {
			// The fallback is resolved on every read rather than stored, so it follows the current
			// culture; for example, a stored placeholder yields the resource text, while "Ring" is
			// returned as is.
			get { return (string.IsNullOrEmpty(m_OnLabel) || m_OnLabel == DefaultValueForCustomOnLabel) ? DevicesResources.PuBCustomButtonLabelON : m_OnLabel; }
		    set
		    {
				if (m_OnLabel == value)
			    {
				    return;
			    }
				m_OnLabel = value;
				RaisePropertyChanged(() => OnLabel);
		    }
	    }

	    #endregion

		#endregion

		#region ViewModelBase implementation

		public override void Cleanup()
        {
            base.Cleanup();
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            RaisePropertyChanged(() => OnLabel);
		}
		#endregion

		#region IDeviceActionViewModel implementation
		public override void ApplyProperties(DeviceProperties properties)
        {
            // Null properties leave the current caption untouched, and a missing key likewise
            // keeps whatever label was set before.
            if (properties == null)
            {
                return;
            }

            // Set the Properties Values for PU
            if (properties.Metadata.ContainsKey("CustomButtonLabelON"))
            {
                OnLabel = properties.Metadata["CustomButtonLabelON"];
            }
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata == null)
            {
                return;
            }

            // Set the Metadata Values for PU
            if (metadata.ContainsKey("CustomButtonLabelON"))
            {
                OnLabel = metadata["CustomButtonLabelON"];
            }
        }
        #endregion


        #region Private

        #region Command

		private bool CanPulse()
        {
            return true;
        }

        private void Pulse()
        {
            DeviceService.SendDeviceActionAsync(Urn, "Pulse");
        }

        #endregion
        #endregion
    }


}
