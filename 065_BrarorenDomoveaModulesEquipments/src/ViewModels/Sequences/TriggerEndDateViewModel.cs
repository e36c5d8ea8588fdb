/*
 * Dialog model for choosing a trigger end date or no end date at all. A DateViewModel holds the
 * chosen date and is enabled only while NoEndDate is false. Apply and Cancel set IsCanceled before
 * closing the dialog by UniqueId, so the opener can tell whether to read NoEndDate and the
 * picker's date.
 */
using System;

using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Infrastructure.ViewModels;

using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public class TriggerEndDateViewModel : BrarorenViewModelBase
    {
        #region attributes

        private bool m_NoEndDate;
        private DateViewModel m_EndDateSetterManager;
        private bool m_IsCanceled;

        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        #endregion

        #region properties

        public bool IsCanceled
        {
            get
            {
                return this.m_IsCanceled;
            }
            set
            {
                this.m_IsCanceled = value;
            }
        }

        public bool NoEndDate
        {
            get
            {
                return this.m_NoEndDate;
            }
            set
            {
                if (this.m_NoEndDate != value)
                {
                    this.m_NoEndDate = value;
                    // Ticking no end date disables the picker and unticking it enables the picker
                    // again; the picker keeps its date in both cases.
                    this.EndDateSetterManager.IsEnabled = !value;
                    this.RaisePropertyChanged(() => this.NoEndDate);
                    // EndDateSetterManager is raised as well because its IsEnabled changed while
                    // the reference did not.
                    this.RaisePropertyChanged(() => this.EndDateSetterManager);
                }
            }
        }

        public DateViewModel EndDateSetterManager
        {
            get
            {
                return this.m_EndDateSetterManager;
            }
            set
            {
                if (this.m_EndDateSetterManager != value)
                {
                    this.m_EndDateSetterManager = value;
                    this.RaisePropertyChanged(() => this.EndDateSetterManager);
                }
            }
        }

        #endregion

        #region commands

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

        #endregion

        #region Ctor

        public TriggerEndDateViewModel(bool noEndDate, DateTime endDate, DateTime startDate)
        {
            if (noEndDate)
            {
                // With no end date, the picker is seeded with midnight of the day after the start,
                // so a start at 14:30 on some day gives 00:00 on the next day.
                this.EndDateSetterManager = new DateViewModel(startDate.AddDays(1).Date, DateSelectionMode.Past, startDate);
            }
            else
            {
                // Otherwise the picker shows the stored end date; the start date is passed to
                // DateViewModel in both cases.
                this.EndDateSetterManager = new DateViewModel(endDate, DateSelectionMode.Past, startDate);
            }
            this.NoEndDate = noEndDate;
            // Needed because m_NoEndDate starts false: when noEndDate is false, the setter above
            // sees no change and never touches IsEnabled.
            this.EndDateSetterManager.IsEnabled = !noEndDate;
        }

        #endregion
        
        #region method
        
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
