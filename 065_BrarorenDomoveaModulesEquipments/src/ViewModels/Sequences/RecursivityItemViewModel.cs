/*
 * Represents one recurrence choice (its type, its step and, for custom recurrences, its days of
 * the week) and produces the localized label shown for it. Select either accepts the choice at
 * once or opens a step or custom-settings dialog, and raises SelectionValidated when done, from
 * the dialog callback when a dialog opens. SelectionChanged fires when the item becomes selected
 * or its step changes. The Custom type casts the instance to CustomRecursivityViewModel, so only
 * that subclass may use it. GetRecursivityMode maps the finer types onto the coarser platform
 * mode, and the step and days are kept separately.
 */
using System;
using System.Collections.Generic;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Open.Common.Enumerations;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using Braroren.Domovea.Business.DialogService;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    /// <summary>
    ///  Contains informations about EveryNDays recursitvity.
    /// </summary>
    public class RecursivityItemViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Raised with null event arguments when IsSelected turns true or the step changes;
        /// deselection does not raise it.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised after Select finishes, whether the dialog was accepted or cancelled.
        /// </summary>
        public event EventHandler SelectionValidated;

        #region Attributes

        /// <summary>
        /// Interval count used by the EveryN and Custom labels; Reset sets it back to 1.
        /// </summary>
        private int m_RecursivityStep;

        private bool m_IsSelected;

        private RecursivityStepViewModel m_RecursivityStepViewModel;

        /// <summary>
        /// Starts as an empty list so a Custom label can be built before any days are chosen.
        /// </summary>
        private List<DayOfWeek> m_DaysOfWeek = new List<DayOfWeek>();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new isntance of the class RecursivityItemViewModel.
        /// </summary>
        public RecursivityItemViewModel(RecursivityType type, int recursivityStep)
        {
            Type = type;
            m_RecursivityStep = recursivityStep;
        }

        #endregion
        #region RecursivityItemViewModel

        #region IsCanceled

        private bool m_IsCanceled;
        /// <summary>
        /// Plain flag with no change notification; Select sets it, and in the Custom case the
        /// settings dialog is expected to set it before the callback reads it.
        /// </summary>
        public bool IsCanceled
        {
            get
            {
                return m_IsCanceled;
            }
            set
            {
                m_IsCanceled = value;
            }
        }

        #endregion
        
        #region IsSelected

        /// <summary>
        /// Gets or sets the IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }

            set
            {
                // Notifies only on a real change, and raises SelectionChanged only when the new
                // value is true.
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;

                    RaisePropertyChanged(() => IsSelected);

                    if (SelectionChanged != null)
                    {
                        if (value)
                            SelectionChanged(this, null);
                    }
                }
            }
        }

        #endregion

        #region Type

        /// <summary>
        /// Gets or sets the recurrency type.
        /// </summary>
        public RecursivityType Type { get; set; }

        #endregion

        #region Label

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        public string Label
        {
            get { return GetTypeLabel(); }
            set { }
        }

        #endregion

        #region RecursivityMode

        /// <summary>
        /// Gets or sets the Recurrency Braroren mode for recursivity.
        /// </summary>
        public RecursivityMode RecursivityMode
        {
            get { return GetRecursivityMode(); }
        }

        #endregion

        #region Step

        /// <summary>
        /// Gets or sets the recurrency step for recursivity.
        /// </summary>
        public int RecursivityStep
        {
            get { return m_RecursivityStep; }
            set
            {
                // A real change updates both labels, because the EveryN and Custom labels include
                // the step, and then raises SelectionChanged.
                if (m_RecursivityStep != value)
                {
                    m_RecursivityStep = value;
                    RaisePropertyChanged(() => RecursivityStep);
                    RaisePropertyChanged(() => CustomLabel);
                    RaisePropertyChanged(() => Label);
                    if (SelectionChanged != null)
                        SelectionChanged(this, null);
                }
            }
        }

        #endregion

        #region CustomLabel

        /// <summary>
        /// Gets or sets the label for the custom recursivity.
        /// </summary>
        public string CustomLabel
        {
            get { return GenerateCustomLabel() ;}
            set{}
        }

        #endregion

        #region DaysOfWeek

        /// <summary>
        /// Gets or sets the DaysOfWeek values.
        /// </summary>
        public List<DayOfWeek> DaysOfWeek
        {
            get { return m_DaysOfWeek; }
            set {
                // Compares by reference: changing the current list in place raises no
                // notification, so callers assign a new list to refresh CustomLabel.
                if (m_DaysOfWeek != value)
                {
                    m_DaysOfWeek = value;
                    RaisePropertyChanged(() => CustomLabel);
                }
            }
        }

        #endregion

        #region RecursivityStepViewModel

        /// <summary>
        /// Gets or sets the RecursivityStepViewModel associated to the recursivity type.
        /// </summary>
        public RecursivityStepViewModel RecursivityStepViewModel
        {
            get { return m_RecursivityStepViewModel; }
            set { m_RecursivityStepViewModel = value; }
        }

        #endregion

        #region SelectCommand

        private Microsoft.Practices.Prism.Commands.DelegateCommand m_SelectCommand;

        /// <summary>
        /// Gets the command for ShowMore view.
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectCommand
        {
            // Created lazily; CanSelect always returns true, so the command is always enabled.
            get { return m_SelectCommand ?? (m_SelectCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(this.Select, this.CanSelect)); }
        }

        #endregion
        #endregion


        #region functionnalities
        /// <summary>
        /// Gets the recursivity mode depending on the recursivity type.
        /// </summary>
        /// <returns>Braroren RecursivityMode.</returns>
        private RecursivityMode GetRecursivityMode()
        {
            // Types that no case handles fall back to NoMode.
            RecursivityMode mode = Open.Common.Enumerations.RecursivityMode.NoMode;

            switch (Type)
            {
                case RecursivityType.OneShot:
                    mode = Open.Common.Enumerations.RecursivityMode.NoMode;
                    break;
                case RecursivityType.Daily:
                    mode = Open.Common.Enumerations.RecursivityMode.Daily;
                    break;
                case RecursivityType.Weekly:
                    mode = Open.Common.Enumerations.RecursivityMode.Weekly;
                    break;
                // EveryNDays maps to Daily and EveryNWeeks and Custom map to Weekly; the interval
                // is carried by RecursivityStep, not by the mode.
                case RecursivityType.EveryNDays:
                    mode = Open.Common.Enumerations.RecursivityMode.Daily;
                    break;
                case RecursivityType.EveryNWeeks:
                    mode = Open.Common.Enumerations.RecursivityMode.Weekly;
                    break;
                case RecursivityType.Custom:
                    mode = Open.Common.Enumerations.RecursivityMode.Weekly;
                    break;
            }

            return mode;
        }

        /// <summary>
        /// Cofirm the recursivity selection.
        /// </summary>
        public void Select()
        {
            // OneShot, Daily and Weekly need no input, so they are accepted and validated at once.
            switch (Type)
            {
                case RecursivityType.OneShot:
                case RecursivityType.Daily:
                case RecursivityType.Weekly:
                    IsCanceled = false;
                    IsSelected = true;
                    if (SelectionValidated != null)
                        SelectionValidated(this, null);
                    break;
                case RecursivityType.EveryNDays:
                case RecursivityType.EveryNWeeks:

                    // Edits are made on a temporary step view model, so a cancelled dialog leaves
                    // the current step and step view model as they were.
                    RecursivityStepViewModel tmpRecursivityStepViewModel;

                    // The first constructor argument is true only for EveryNDays and false for
                    // EveryNWeeks.
                    if (Type == RecursivityType.EveryNWeeks)
                         tmpRecursivityStepViewModel = new RecursivityStepViewModel(false, RecursivityStep);
                    else
                        tmpRecursivityStepViewModel = new RecursivityStepViewModel(true, RecursivityStep);

                   DialogBoxService.ShowDialog("RecursivityStepView", DialogType.None, string.Empty, tmpRecursivityStepViewModel, () =>
                   {
                       IsCanceled = tmpRecursivityStepViewModel.IsCanceled;
                       if (!IsCanceled)
                       {
                           RecursivityStepViewModel = tmpRecursivityStepViewModel;
                           // Setting the step here can raise SelectionChanged, and IsSelected can
                           // raise it again if the item was not yet selected.
                           RecursivityStep = RecursivityStepViewModel.RecursivityStep;
                           IsSelected = true;
                       }

                       if (SelectionValidated != null)
                           SelectionValidated(this, null);
                   });

                   break;
                case RecursivityType.Custom:
                    // The step view model is replaced before the dialog opens, and the dialog
                    // edits this instance directly, not a copy.
                    RecursivityStepViewModel = new RecursivityStepViewModel(false, RecursivityStep);
                    ((this) as CustomRecursivityViewModel).InitDayItems(DaysOfWeek);

                    DialogBoxService.ShowDialog("CustomRecursivitySettingsView", DialogType.None, string.Empty, (this) as CustomRecursivityViewModel,
                        () =>
                        {
                            if (!IsCanceled)
                            {
                                // On acceptance the chosen days and step come from the dialog; on
                                // cancel a fresh step view model is rebuilt from the unchanged
                                // step.
                                DaysOfWeek = (this as CustomRecursivityViewModel).GetDayList();
                                RecursivityStep = RecursivityStepViewModel.RecursivityStep;
                                IsSelected = true;
                            }
                            else
                                RecursivityStepViewModel = new RecursivityStepViewModel(false, RecursivityStep);
                            if (SelectionValidated != null)
                                SelectionValidated(this, null);
                        }
                        );
                    break;
            }


            
        }

        /// <summary>
        /// Defines whether or not the select command is executable
        /// </summary>
        /// <returns>True if the command could be executed otherwise False.</returns>
        public bool CanSelect()
        {
            return true;
        }

        /// <summary>
        /// Copies the step and days from the trigger when its infos exist; DaysOfWeek then refers
        /// to the trigger's own list, not a copy. The item is marked selected in both cases.
        /// </summary>
        internal void UpdateRecusivityParameters(TriggerViewModel SelectedTrigger)
        {
            if (SelectedTrigger.Infos != null)
            {
                RecursivityStep = SelectedTrigger.Infos.Step;
                DaysOfWeek = SelectedTrigger.Infos.DaysOfWeek;
                RaisePropertyChanged(() => Label);
                RaisePropertyChanged(() => CustomLabel);
            }

            IsSelected = true;
        }

        /// <summary>
        /// Step 1 and deselection restore the default state; deselecting raises no
        /// SelectionChanged, although changing the step back to 1 does. Days are cleared only for
        /// Custom.
        /// </summary>
        internal void Reset()
        {
            RecursivityStep = 1;
            IsSelected = false;
            if (Type == RecursivityType.Custom)
                DaysOfWeek = new List<DayOfWeek>();
            RaisePropertyChanged(() => Label);
            RaisePropertyChanged(() => CustomLabel);
        }

        private string GetTypeLabel()
        {
            // EveryN labels include the step, so they reuse CustomLabel; other types use a fixed
            // resource, for example Daily reads the key "RecursivityType_Daily".
            if (Type == RecursivityType.EveryNDays || Type == RecursivityType.EveryNWeeks)
                return CustomLabel;

            return LocalizationService.GetString("SequencesResources", string.Format("RecursivityType_{0}", Type.ToString()));
        }

        private string GenerateCustomLabel()
        {
            string label = string.Empty;

            // The fixed types return the same resource string as Label.
            if (Type == RecursivityType.OneShot || Type == RecursivityType.Daily || Type == RecursivityType.Weekly)
                return LocalizationService.GetString("SequencesResources", string.Format("RecursivityType_{0}", Type.ToString()));

            else if (Type == RecursivityType.EveryNDays)
                return string.Format(LocalizationService.GetString("SequencesResources", "RecursivityType_EveryNDays"), m_RecursivityStep);
            else
            {
                // An interval prefix is added for EveryNWeeks, and for Custom only when the step
                // is above 1; a weekly custom choice with step 1 shows only its days.
                if (Type == RecursivityType.EveryNWeeks || (Type == RecursivityType.Custom && RecursivityStep > 1))
                {
                    label = string.Format(LocalizationService.GetString("SequencesResources", "RecursivityType_EveryNWeeks"), m_RecursivityStep);
                }

                // In case of custom recursivity.
                if (Type == RecursivityType.Custom && DaysOfWeek != null)
                {
                    // Local variable that holds only the joined day names and hides the property
                    // of the same name inside this block.
                    string CustomLabel = string.Empty;

                    //Gets the days of week.
                    foreach (DayOfWeek day in DaysOfWeek)
                    {
                        if (CustomLabel == string.Empty)
                        {
                            // Day names come from "WeekDay" plus the enum's integer value, for
                            // example Monday (1) reads "WeekDay1".
                            CustomLabel += string.Format("{0}", LocalizationService.GetString("OthersResources", string.Format("{0}{1}", "WeekDay", (int)day)));
                        }
                        else
                        {
                            CustomLabel += string.Format(", {0}", LocalizationService.GetString("OthersResources", string.Format("{0}{1}", "WeekDay", (int)day)));
                        }
                    }

                    // Format custom recursivity label.
                    if (label == string.Empty)
                        label = CustomLabel;
                    else
                        label = string.Format("{0}, {1}", label, CustomLabel);
                }
                
                // Custom with step 1 and no days returns an empty string.
                return label;
            }
        }

        #endregion
    }
}
