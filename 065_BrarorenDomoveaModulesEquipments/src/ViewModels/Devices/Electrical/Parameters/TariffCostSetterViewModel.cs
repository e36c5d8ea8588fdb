using System;
using System.Globalization;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.ViewModels.Setters;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Braroren.Evtarix.Business.History.Model.History;
using MeasureType = Braroren.Domovea.Business.History.Enums.MeasureType;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical.Parameters
{
    /// <summary>
    /// Dialog view model for editing a tariff cost and its start date. Water costs are stored per
    /// litre and shown per cubic metre.
    /// </summary>
    public class TariffCostSetterViewModel : BrarorenViewModelBase
    {
        #region Constructors

        public TariffCostSetterViewModel(TariffItem tariff, string currencySymbol, MeasureType type)
        {
            IsCanceled = true;
            // The clock is resolved once and is required; without it the dialog cannot be built.
            m_Clock = ServiceLocator.Current.GetInstance<IClockService>();
            if (m_Clock == null)
            {
                throw new NullReferenceException("TariffCostSetterViewModel (no clock service available)");
            }
            m_SelectedMeasureType = type;
            // Starts at the current time including time of day, so the date limits below compare
            // full timestamps.
            TemporaryDate = m_Clock.CurrentTime;
            TemporaryTarif = tariff;
            // Written to the field directly so the water conversion in the setter is not applied
            // to a value that is already stored per litre.
            m_TemporaryCost = tariff.CurrentCost;
            // Raised before CurrencySymbol is set, so a binding that reads now shows an empty
            // symbol until it next refreshes.
            RaisePropertyChanged(() => TemporaryCostString);
            CurrencySymbol = currencySymbol;
        }

        #endregion

        #region Commands

        #region Public commands

        /// <summary>
        /// Gets the ApplyCommand.
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Apply, CanApply)); }
        }

        /// <summary>
        /// Gets the CancelCommand.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }

        /// <summary>
        /// Gets the SetDateCommand.
        /// </summary>
        public DelegateCommand<string> SetDateCommand
        {
            get { return m_SetDateCommand ?? (m_SetDateCommand = new DelegateCommand<string>(SetDate, CanSetDate)); }
        }

        /// <summary>
        /// Gets the SetCostCommand.
        /// </summary>
        public DelegateCommand SetCostCommand
        {
            get { return m_SetCostCommand ?? (m_SetCostCommand = new DelegateCommand(SetCost, CanSetCost)); }
        }

        #endregion

        #region internal commands

        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand<string> m_SetDateCommand;
        private DelegateCommand m_SetCostCommand;
        #endregion

        #endregion

        #region public properties

        public string CurrencySymbol { get; set; }
        
        /// <summary>
        /// Gets a value indicating whether this instance is canceled.
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Gets or sets the temporary date.
        /// </summary>
        public DateTime TemporaryDate
        {
            get
            {
                return m_TemporaryDate;
            }
            set
            {
                if (m_TemporaryDate != value)
                {
                    m_TemporaryDate = value;
                    RaisePropertyChanged(() => TemporaryDate);
                    RaisePropertyChanged(() => TemporaryDateDay);
                    RaisePropertyChanged(() => TemporaryDateMonth);
                    RaisePropertyChanged(() => TemporaryDateYear);
                    SetDateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets the temporary tarif.
        /// </summary>
        /// <value>
        /// The temporary tarif.
        /// </value>
        public TariffItem TemporaryTarif { get; set; }

        /// <summary>
        /// Gets the temporary cost.
        /// </summary>
        /// <value>
        /// The temporary cost.
        /// </value>
        public double TemporaryCost
        {
            get
            {
                return m_TemporaryCost;
            }
            set
            {
                if (m_TemporaryCost != value)
                {
                    if (m_SelectedMeasureType==MeasureType.WaterCost)
                    {
                        // Input for water is per cubic metre and is stored per litre. For example,
                        // 3.5 per m3 is stored as 0.0035, rounded to 7 decimals.
                        m_TemporaryCost = Math.Round(value / 1000, 7);
                    }
                    else
                    {
                        m_TemporaryCost = value;
                    }

                    RaisePropertyChanged(() => TemporaryCostString);
                }
            }
        }

        /// <summary>
        /// Gets the temporary cost string.
        /// </summary>
        /// <value>
        /// The temporary cost string.
        /// </value>
        public string TemporaryCostString
        {
            get
            {
                // A zero cost is shown without decimals.
                string format = TemporaryCost == 0 ? "N0" : "N2";
                return string.Format("{0} {1}/{2}", GetTemporaryCost().ToString(format, CultureInfo.CurrentUICulture), CurrencySymbol, GetMeasuringResourcesCorresponding());
            }
        }


        /// <summary>
        /// Gets the temporary date day.
        /// </summary>
        public string TemporaryDateDay
        {
            get
            {
                return TemporaryDate.ToString("dd");
            }
        }

        /// <summary>
        /// Gets the temporary date month.
        /// </summary>
        public string TemporaryDateMonth
        {
            get
            {
                return TemporaryDate.ToString("MMM");
            }
        }

        /// <summary>
        /// Gets the temporary date year.
        /// </summary>
        public string TemporaryDateYear
        {
            get
            {
                return TemporaryDate.ToString("yyyy");
            }
        }

        #endregion

        #region public methods

        public override void Cleanup()
        {
            base.Cleanup();
        }


        /// <summary>
        /// Determines whether this instance [can set date] the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// <c>true</c> if this instance [can set date] the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSetDate(string parameter)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(parameter))
            {
                string arg = parameter.ToLower();
                switch (arg)
                {
                    case "d+":
                        // The start date can move forward only up to the current time; it can
                        // never lie in the future.
                        result = TemporaryDate.AddDays(1) <= m_Clock.CurrentTime;
                        break;
                    case "d-":
                        result = true;
                        break;
                    case "m+":
                        result = TemporaryDate.AddMonths(1) <= m_Clock.CurrentTime;
                        break;
                    case "m-":
                        result = true;
                        break;
                    case "y+":
                        result = TemporaryDate.AddYears(1) <= m_Clock.CurrentTime;
                        break;
                    case "y-":
                        result = true;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the date.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void SetDate(string parameter)
        {
            if (!string.IsNullOrEmpty(parameter))
            {
                string arg = parameter.ToLower();
                switch (arg)
                {
                    case "d+":
                        TemporaryDate = TemporaryDate.AddDays(1);
                        break;
                    case "d-":
                        TemporaryDate = TemporaryDate.AddDays(-1);
                        break;
                    case "m+":
                        TemporaryDate = TemporaryDate.AddMonths(1);
                        break;
                    case "m-":
                        TemporaryDate = TemporaryDate.AddMonths(-1);
                        break;
                    case "y+":
                        TemporaryDate = TemporaryDate.AddYears(1);
                        break;
                    case "y-":
                        TemporaryDate = TemporaryDate.AddYears(-1);
                        break;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance can apply.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can apply; otherwise, <c>false</c>.
        /// </returns>
        private bool CanApply()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance can cancel.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can cancel; otherwise, <c>false</c>.
        /// </returns>
        private bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Applies the new value.
        /// </summary>
        private void Apply()
        {
            IsCanceled = false;
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.OK);
        }

        /// <summary>
        /// Cancels the new value selection.
        /// </summary>
        private void Cancel()
        {
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.OK);
        }

        /// <summary>
        /// Determines whether this instance can set cost.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can set cost; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSetCost()
        {
            return true;
        }

        /// <summary>
        /// Sets the cost.
        /// </summary>
        private void SetCost()
        {
            // The pad edits the displayed value (per m3 for water) and is limited to zero or more.
            NumericPadViewModel newValue = new NumericPadViewModel((GetTemporaryCost()), 0, double.MaxValue, string.Format("{0}/{1}", CurrencySymbol, GetMeasuringResourcesCorresponding()), RoundMode.Round2Significative);

            DialogBoxService.ShowDialog(
                "NumericPadView",
                DialogType.WPFControl,
                MeasuringResources.TariffSettings, newValue, () =>
                {
                    // The cost changes only when the pad is confirmed; a canceled pad leaves it as
                    // it was.
                    if (!newValue.IsCanceled)
                    {
                        TemporaryCost = newValue.Value;
                    }

                });
        }

        /// <summary>
        /// Gets the measuring resources corresponding.
        /// </summary>
        /// <returns></returns>
        private String GetMeasuringResourcesCorresponding()
        {
            // Measure types other than those listed give null, which then leaves the unit part of
            // the label empty.
            String result=null;
            switch (m_SelectedMeasureType)
            {
                case MeasureType.ElectricEnergy: result = MeasuringResources.kWh;
                    break;
                case MeasureType.WaterCost: result = MeasuringResources.M3;
                    break;
                case MeasureType.WaterVolume: result = MeasuringResources.M3;
                    break;
            }
            return result;

        }

        /// <summary>
        /// Gets the temporary cost (actually, the water cost will be returned by 1000 in liters unit).
        /// </summary>
        /// <returns></returns>
        private double GetTemporaryCost()
        {
            if (m_SelectedMeasureType == MeasureType.WaterCost)
            {
                // Converts the stored per-litre water cost back to per m3. For example, 0.0035 is
                // shown as 3.5.
                return TemporaryCost*1000;
            }
            return TemporaryCost;
        }

        /// <summary>
        /// internal object to access clock service (only use the get accessor to have an initialized object)
        /// </summary>
        private readonly IClockService m_Clock;
        private DateTime m_TemporaryDate;
        private double m_TemporaryCost;
        private MeasureType m_SelectedMeasureType;

        #endregion
    }
}
