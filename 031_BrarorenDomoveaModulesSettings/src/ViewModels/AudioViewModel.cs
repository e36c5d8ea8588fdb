/*
 * Exposes the line, speaker and microphone devices and the line-enabled flag straight from the
 * audio management service, without change notifications of its own. On arrival it publishes the
 * page URI so the settings title updates. It consults the rights check both on arrival and when
 * confirming navigation, where the result decides whether navigation proceeds.
 */
using System;
using Braroren.Domovea.Infrastructure;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Regions;

using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class AudioViewModel : BrarorenViewModelBase
    {
        #region Fields

        private readonly IAudioManagementService _audioService;

        #endregion

        #region Constructor

        public AudioViewModel(IAudioManagementService audioService)
        {
            if (audioService == null) throw new ArgumentNullException("audioService");

            _audioService = audioService;
            // KeepAlive is set once, here at construction, and cleared in OnNavigatedFrom.
            // OnNavigatedTo does not set it again.
            KeepAlive = true;
        }
        #endregion

        #region Properties
        public IAudioDeviceWrapper LineDevice
        {
            // Each read goes through to the service, so the value is whatever the service holds
            // when the binding reads it.
            get { return _audioService.LineDevice; }
        }

        public bool IsLineEnabled
        {
            get
            {
                return _audioService.IsLineEnabled;
            }
        }

        public IAudioDeviceWrapper SpeakersDevice
        {
            get { return _audioService.LoudSpeakers; }
        }

        public IAudioDeviceWrapper MicrophoneDevice
        {
            get { return _audioService.Microphone; }
        }
        #endregion
        #region Navigation

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            //Mise à jour du titre du Settings Panel
            EventAggregator.GetEvent<SettingsPanelDisplayedChangedEvent>().Publish(navigationContext.Uri);

            base.OnNavigatedTo(navigationContext);

            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            KeepAlive = false;
        }

        #endregion

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            string uri = navigationContext.Uri.ToString();

            // The callback's value decides whether the navigation request goes ahead.
            bool continuationResult = SettingsViewModel.CheckRightToNavigate(uri, false);

            continuationCallback.Invoke(continuationResult);
        }
    }
}
