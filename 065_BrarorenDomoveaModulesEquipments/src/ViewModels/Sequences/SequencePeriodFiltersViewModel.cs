/*
 * Exposes one filter mode as a set of mutually exclusive boolean flags. Mode is the single stored
 * value, and each Is...Mode property only reads or writes it. The Mode setter raises notices for
 * Mode and for every flag, so all of them update together.
 */
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models.Automation;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public sealed class SequencePeriodFiltersViewModel : BrarorenViewModelBase
    {
        #region attributes

        private SequencePeriodFilterMode m_Mode;

        #endregion

        #region constructors

        public SequencePeriodFiltersViewModel()
        {
        }

        public SequencePeriodFiltersViewModel(SequencePeriodFilterMode mode)
        {
            // Going through the Mode setter raises the notices, but a mode equal to the field's
            // default value raises none.
            this.Mode = mode;
        }

        #endregion

        #region properties
        public bool IsDayMode
        {
            get
            {
                return this.Mode == SequencePeriodFilterMode.Day;
            }
            set
            {
                // Clearing the active mode flag falls back to None.
                this.Mode = value ? SequencePeriodFilterMode.Day : (this.Mode == SequencePeriodFilterMode.Day ? SequencePeriodFilterMode.None : this.Mode);
                // This flag is raised again even when Mode did not change, for example when
                // IsDayMode is set to false while Week is active.
                this.RaisePropertyChanged(() => this.IsDayMode);
            }
        }

        public bool IsWeekMode
        {
            get
            {
                return this.m_Mode == SequencePeriodFilterMode.Week;
            }
            set
            {
                // Setting true selects Week. Setting false falls back to None only when Week is
                // active, so with Mode at Day, setting IsWeekMode to false leaves Day untouched.
                this.Mode = value ? SequencePeriodFilterMode.Week : (this.Mode == SequencePeriodFilterMode.Week ? SequencePeriodFilterMode.None : this.Mode);
            }
        }

        public bool IsMonthMode
        {
            get
            {
                return this.Mode == SequencePeriodFilterMode.Month;
            }
            set
            {
                this.Mode = value ? SequencePeriodFilterMode.Month : (this.Mode == SequencePeriodFilterMode.Month ? SequencePeriodFilterMode.None : this.Mode);
            }
        }

        public bool IsNoTriggerMode
        {
            get
            {
                return this.Mode == SequencePeriodFilterMode.NoTrigger;
            }
            set
            {
                this.Mode = value ? SequencePeriodFilterMode.NoTrigger : (this.Mode == SequencePeriodFilterMode.NoTrigger ? SequencePeriodFilterMode.None : this.Mode);
            }
        }

        public bool IsNoneMode
        {
            get
            {
                return this.Mode == SequencePeriodFilterMode.None;
            }
            set
            {
                // False is ignored, since None has no other mode to fall back to.
                if (value)
                {
                    this.Mode = SequencePeriodFilterMode.None;
                    this.RaisePropertyChanged(() => this.IsNoneMode);
                }
            }
        }

        public SequencePeriodFilterMode Mode
        {
            get
            {
                return m_Mode;
            }
            set
            {
                // Returning on an unchanged value skips all six notices, so re-selecting the
                // active mode raises nothing from here.
                if (m_Mode == value)
                {
                    return;
                }

                m_Mode = value;
                this.RaisePropertyChanged(() => this.Mode);
                this.RaisePropertyChanged(() => this.IsDayMode);
                this.RaisePropertyChanged(() => this.IsWeekMode);
                this.RaisePropertyChanged(() => this.IsMonthMode);
                this.RaisePropertyChanged(() => this.IsNoTriggerMode);
                this.RaisePropertyChanged(() => this.IsNoneMode);
            }
        }
        #endregion
    }
}
