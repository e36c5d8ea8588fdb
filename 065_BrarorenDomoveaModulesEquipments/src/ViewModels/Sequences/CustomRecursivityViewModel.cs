/*
 * Edits a custom weekly recurrence as a dialog: seven day toggles ordered Monday to Sunday, plus a
 * week interval. InitDayItems seeds DayItems from a day list, and GetDayList reads the checked
 * days back. The interval is edited in a nested RecursivityStepViewModel dialog and is copied back
 * only when that dialog is applied. Apply closes only when at least one day is checked, and
 * IsCanceled records which button closed the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models.Automation;

using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public class CustomRecursivityViewModel : RecursivityItemViewModel
    {
        #region attributes

        private ObservableCollection<DayItemViewModel> m_DayItems = new ObservableCollection<DayItemViewModel>();
        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand m_EditWeeklyStepCommand;

        #endregion

        #region constructor

        public CustomRecursivityViewModel(int weekStep) : base(RecursivityType.Custom, weekStep)
        {
            // Starts with all seven days unchecked; InitDayItems can be called again with a saved
            // list.
            this.InitDayItems(new List<DayOfWeek>());
        }

        #endregion

        #region properties

        public DelegateCommand EditWeeklyStepCommand
        {
            get
            {
                return this.m_EditWeeklyStepCommand ?? (this.m_EditWeeklyStepCommand = new DelegateCommand(this.EditWeeklyStep, this.CanEditWeeklyStep));
            }
        }

        public DelegateCommand ApplyCommand
        {
            get
            {
                return this.m_ApplyCommand ?? (this.m_ApplyCommand = new DelegateCommand(this.Apply, this.CanApply));
            }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                return this.m_CancelCommand ?? (this.m_CancelCommand = new DelegateCommand(this.Cancel, this.CanCancel));
            }
        }

        public ObservableCollection<DayItemViewModel> DayItems 
        {
            get { return this.m_DayItems; }
        }

        public string WeeklyLabel
        {
            get
            {
                // Fills the localized weeks pattern with the current step, so step 2 formats the
                // pattern with 2; EditWeeklyStep raises its change notice after the step changes.
                return string.Format(this.LocalizationService.GetString("SequencesResources", "EveryNWeeks"), this.RecursivityStep);
            }
        }

        #endregion

        #region public method

        public void InitDayItems(List<DayOfWeek> days)
        {
            // A new collection replaces the old one, so earlier items and their checked states are
            // dropped.
            this.m_DayItems = new ObservableCollection<DayItemViewModel>();

            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                this.DayItems.Add(new DayItemViewModel(dayOfWeek, days.Contains(dayOfWeek)));
            }
            // DayOfWeek enumerates Sunday first; appending the first item and removing index 0
            // moves Sunday to the end, giving Monday through Sunday.
            this.DayItems.Add(m_DayItems.First());
            this.DayItems.RemoveAt(0);
        }

        public List<DayOfWeek> GetDayList()
        {
            // Days come back in display order, with Sunday last; an empty result means nothing is
            // checked.
            return this.DayItems.Where(item => item.IsChecked).Select(item => item.Day).ToList();
        }

        #endregion

        #region private method

        public bool CanEditWeeklyStep()
        {
            return true;
        }

        public void EditWeeklyStep()
        {
            this.DialogBoxService.ShowDialog("RecursivityStepView", DialogType.CustomContent, string.Empty, this.RecursivityStepViewModel, () =>
            {
                if (this.RecursivityStepViewModel.IsCanceled)
                {
                    // On cancel the step model is rebuilt in weekly mode from the unchanged step,
                    // so discarded edits do not reappear when the dialog opens again.
                    this.RecursivityStepViewModel = new RecursivityStepViewModel(false, this.RecursivityStep);
                }
                else
                {
                    this.RecursivityStep = this.RecursivityStepViewModel.RecursivityStep;
                    this.RaisePropertyChanged(() => this.WeeklyLabel);
                }
            });
        }

        private bool CanApply()
        {
            return true;
        }

        private bool CanCancel()
        {
            return true;
        }

        private void Apply()
        {
            if (this.GetDayList().Count == 0)
            {
                // When no day is checked, only a message is shown and the dialog stays open.
                this.DialogBoxService.ShowInformation(string.Empty, SequencesResources.TriggerEditionErrorDaysOfWeekEmpty, res => { });
                return;
            }

            this.IsCanceled = false;
            this.DialogBoxService.CloseDialogByModuleViewModelId(this.UniqueId);
        }

        private void Cancel()
        {
            this.IsCanceled = true;
            this.DialogBoxService.CloseDialogByModuleViewModelId(this.UniqueId);
        }

        #endregion
    }
}
