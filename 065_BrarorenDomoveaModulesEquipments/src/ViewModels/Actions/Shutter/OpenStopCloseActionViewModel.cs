/*
 * Backs a shutter control with open and close buttons and, depending on the constructor flag, a
 * stop button; each command sends the matching "Open", "Close" or "Stop" action for the Urn.
 * OpenLabel and CloseLabel take custom captions from the "CustomButtonLabelUP" and
 * "CustomButtonLabelDOWN" metadata entries. They fall back to localized shutter texts when a
 * caption is empty or equals its placeholder constant. StopLabel is always the localized text, and
 * UpdateCulture re-raises all three captions so that fallbacks are re-read in the new language.
 */
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter
{
	public class OpenStopCloseActionViewModel : DeviceActionViewModelBase
	{
		#region Members
		/// <summary>
		/// Placeholder values meaning no custom caption was set; the label getters treat each one
		/// like an empty string.
		/// </summary>
		private const string DefaultValueForCustomLabelUp = "DMCustomButtonLabelON";
		private const string DefaultValueForCustomLabelDown = "DMCustomButtonLabelOFF";
		private string m_CloseLabel;
		private string m_OpenLabel;
		#endregion

		/// <summary>
		/// isStopDisplayed only selects the ActionType, OpenStopClose or OpenClose; StopCommand
		/// exists in both cases.
		/// </summary>
		public OpenStopCloseActionViewModel(string urn, bool isStopDisplayed)
            : this(urn, isStopDisplayed ? ActionType.OpenStopClose : ActionType.OpenClose)
        {}

        protected OpenStopCloseActionViewModel(string urn,ActionType type)
            : base(urn,type)
        {}

        #region Command

        private DelegateCommand m_StopCommand;
        public DelegateCommand StopCommand
        {
            get { return m_StopCommand ?? (m_StopCommand = new DelegateCommand(Stop, CanStop)); }
        }


		private DelegateCommand m_OpenCommand;
		public DelegateCommand OpenCommand
		{
			get { return m_OpenCommand ?? (m_OpenCommand = new DelegateCommand(Open, CanOpen)); }
		}

		private DelegateCommand m_CloseCommand;
		public DelegateCommand CloseCommand
		{
			get { return m_CloseCommand ?? (m_CloseCommand = new DelegateCommand(Close, CanClose)); }
		}
		#endregion


		#region Properties

		#region Label
		
		public string OpenLabel
		{
			// Resolved on each read, so a missing custom caption follows the current culture; for
			// example, a stored "DMCustomButtonLabelON" returns ActionShutterOpen.
			get { return (string.IsNullOrEmpty(m_OpenLabel) || m_OpenLabel == DefaultValueForCustomLabelUp) ? DevicesResources.ActionShutterOpen : m_OpenLabel; }
			set
			{
				if (m_OpenLabel == value)
				{
					return;
				}
				m_OpenLabel = value;
				RaisePropertyChanged(() => OpenLabel);
			}
		}


		public string CloseLabel
		{
			get { return (string.IsNullOrEmpty(m_CloseLabel) || m_CloseLabel == DefaultValueForCustomLabelDown) ? DevicesResources.ActionShutterClose : m_CloseLabel; }
			set
			{
				if (m_CloseLabel == value)
				{
					return;
				}
				m_CloseLabel = value;
				RaisePropertyChanged(() => CloseLabel);
			}
		}

		public string StopLabel
		{
			get { return DevicesResources.ActionShutterStop; }
		}

		#endregion

		#endregion

		#region ViewModelBase implementation

		public override void UpdateCulture(CultureInfo culture)
		{
			base.UpdateCulture(culture);
			RaisePropertyChanged(() => OpenLabel);
			RaisePropertyChanged(() => StopLabel);
			RaisePropertyChanged(() => CloseLabel);
		}
		#endregion

		#region IDeviceActionViewModel implementation
		public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null)
            {
                // Null properties leave both captions unchanged.
                return;
            }

			// Set the Properties Values for OSC
			if (properties.Metadata.ContainsKey("CustomButtonLabelUP"))
			{
				// An empty metadata value is replaced by the localized text at this moment, so the
				// stored label becomes that resource string in the current culture; a missing key
				// leaves the previous label.
				OpenLabel = (string.IsNullOrEmpty(properties.Metadata["CustomButtonLabelUP"])) ? DevicesResources.ActionShutterOpen: properties.Metadata["CustomButtonLabelUP"];
			}

			if (properties.Metadata.ContainsKey("CustomButtonLabelDOWN"))
			{
				CloseLabel = (string.IsNullOrEmpty(properties.Metadata["CustomButtonLabelDOWN"])) ? DevicesResources.ActionShutterClose : properties.Metadata["CustomButtonLabelDOWN"];
			}
		}

        /// <summary>
        /// Captions are taken only from DeviceProperties; a bare metadata collection is not applied
        /// for this action.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {} 
        #endregion


        #region Private

        #region Command

		private bool CanOpen()
		{
			return true;
		}

		private void Open()
		{
			DeviceService.SendDeviceActionAsync(Urn, "Open");
		}

		private bool CanClose()
		{
			return true;
		}

		private void Close()
		{
			DeviceService.SendDeviceActionAsync(Urn, "Close");
		}

		private bool CanStop()
        {
            return true;
        }

        private void Stop()
        {
            DeviceService.SendDeviceActionAsync(Urn, "Stop");
        }

        #endregion
        #endregion
    }


}
