/*
 * Dialog model for choosing a repetition interval of at least one, counted in days or weeks.
 * SetStepCommand steps the value up or down, and each change rebuilds TemporaryLabel from the
 * localized pattern. Apply or Cancel records IsCanceled before closing the dialog by UniqueId, so
 * the opener can decide whether to read RecursivityStep.
 */
using System;
using System.Linq.Expressions;

using Braroren.Domovea.Infrastructure.ViewModels;

using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public class RecursivityStepViewModel : BrarorenViewModelBase
    {
        #region attributes

        private int m_RecursivityStep;
        private string m_TemporaryLabel;

        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand<string> m_SetStepCommand;

        #endregion

        #region properties

        public bool IsCanceled { get; set; }

        public string TemporaryLabel
        {
            get { return this.m_TemporaryLabel; }
            set
            {
                if (this.m_TemporaryLabel != value)
                {
                    this.m_TemporaryLabel = value;
                    this.RaisePropertyChanged(() => this.TemporaryLabel);
                }
            }
        }

        public int RecursivityStep
        {
            get { return this.m_RecursivityStep; }
            // Only a changed value refreshes the label; this setter raises a change notice only
            // for TemporaryLabel, through RefreshLabel.
            set
            {
                if (this.m_RecursivityStep != value)
                {
                    this.m_RecursivityStep = value;
                    this.RefreshLabel();
                }
            }
        }

        public bool IsEveryNDayType { get; set; }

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

        public DelegateCommand<string> SetStepCommand
        {
            get
            {
                return this.m_SetStepCommand ?? (this.m_SetStepCommand = new DelegateCommand<string>(this.SetStep, this.CanSetStep));
            }
        }

        #endregion

        #region constructor

        public RecursivityStepViewModel(bool isEveryNDayType, int recursivityStep)
        {
            this.IsEveryNDayType = isEveryNDayType;
            // IsEveryNDayType is set first so that RefreshLabel picks the right pattern. A step of
            // 0 equals the field's default, so the setter skips RefreshLabel and TemporaryLabel
            // stays null.
            this.RecursivityStep = recursivityStep;
        }

        #endregion

        #region private method

        private void RefreshLabel()
        {
            // Chooses the days or weeks pattern and fills its placeholder with the step, so a
            // weekly model with step 3 formats the weeks pattern with 3.
            this.TemporaryLabel = string.Format(this.IsEveryNDayType ? this.LocalizationService.GetString("SequencesResources", "EveryNDays") : this.LocalizationService.GetString("SequencesResources", "EveryNWeeks"), this.RecursivityStep);
        }

        /// <summary>
        /// Plus is always allowed; minus is allowed only when the step is 2 or more, which keeps
        /// the value at 1 or above. Any other parameter, or an empty one, disables the command.
        /// </summary>
        private bool CanSetStep(string parameter)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(parameter))
            {
                if (parameter.Equals("+"))
                {
                    result = true;
                }
                if (parameter.Equals("-"))
                {
                    result = RecursivityStep - 1 >= 1;
                }
            }
            return result;
        }

        private void SetStep(string parameter)
        {
            if (!string.IsNullOrEmpty(parameter))
            {
                if (parameter.Equals("+"))
                {
                    this.RecursivityStep += 1;
                }
                else if (parameter.Equals("-") && this.RecursivityStep - 1 >= 1)
                {
                    // Repeats the bound from CanSetStep, so a direct call at step 1 leaves the
                    // value at 1.
                    this.RecursivityStep -= 1;
                }

                // Re-evaluates the buttons after each change: going from 2 to 1 disables minus,
                // and going from 1 to 2 enables it again.
                this.SetStepCommand.RaiseCanExecuteChanged();
            }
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
            // The flag is set before closing, so it is already final when the close callback reads
            // it.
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
