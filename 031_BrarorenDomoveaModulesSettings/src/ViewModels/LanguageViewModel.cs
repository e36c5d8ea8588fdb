/*
 * Lists the cultures offered by LocalizationService and applies the one the user picks, closing
 * its dialog afterwards. Navigation to it is gated by SettingsViewModel.CheckRightToNavigate.
 */
using System.Globalization;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Business.DialogService;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class LanguageViewModel : BrarorenViewModelBase
    {
        #region Fields

        private CultureInfo m_SelectedCulture;
        private readonly ExtendedObservableCollection<CultureInfo> m_Cultures = new ExtendedObservableCollection<CultureInfo>();

        #endregion

        #region Ctor

        public LanguageViewModel()
        {
            Cultures.AddRange(LocalizationService.AvailableCultures);
            // Assigns the field, not the property, so opening the view neither re-applies the
            // current culture nor closes the dialog.
            m_SelectedCulture = LocalizationService.CurrentCulture;
        }

        #endregion

        #region Properties

        public ExtendedObservableCollection<CultureInfo> Cultures
        {
            get { return m_Cultures; }
        }


        public CultureInfo SelectedCulture
        {
            get { return m_SelectedCulture; }
            set
            {
                // Picking the already selected culture does nothing; otherwise even null is stored
                // and announced, but it is not applied.
                if (m_SelectedCulture == value) return;

                m_SelectedCulture = value;
                RaisePropertyChanged(() => SelectedCulture);

                if (m_SelectedCulture != null)
                    LocalizationService.ChangeCulture(m_SelectedCulture);

                // Runs for any new value, including null, so every change of selection closes this
                // view model's dialog.
                DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.None);
            }
        }
        #endregion

        #region Core Overrides

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, System.Action<bool> continuationCallback)
        {
            // Same check as OnNavigatedTo but with false as the second argument; its result
            // decides whether navigation proceeds.
            bool _CanAccess = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);
            continuationCallback(_CanAccess);
        }

        #endregion  
    }
}
