using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Settings;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using System;
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.Equipments.Converters;
using System.Globalization;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Tendency
{
    /// <summary>
    /// View model that wrap the tendency data
    /// </summary>
    public class TendencyManagerViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing field for the <see cref="NegativeItem"/> property
        /// </summary>
        private readonly TendencyItemViewModel m_NegativeItem;

        /// <summary>
        /// Backing field for the <see cref="PositiveItem"/> property
        /// </summary>
        private readonly TendencyItemViewModel m_PositiveItem;

        /// <summary>
        /// Backing field for the <see cref="NeutralItem"/> property
        /// </summary>
        private readonly TendencyItemViewModel m_NeutralItem;

        /// <summary>
        /// Backing field for the <see cref="IsTendencyDisplayed"/>
        /// </summary>
        private bool m_IsTendencyDisplayed;

        /// <summary>
        /// Backing field for the <see cref="IsProduction"/> property
        /// </summary>
        private bool m_IsProduction;

        /// <summary>
        /// Backing field for the <see cref="TendenceValueVariationPercentage"/> property
        /// </summary>
        private double m_TendenceValueVariationPercentage = double.NaN;

        /// <summary>
        /// The server service used to call web service
        /// </summary>
        private readonly IServerWrapperService m_ServerService = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initialize a new instance of <see cref="TendencyManagerViewModel"/>
        /// </summary>
        /// <param name="serverService">The server service</param>
        /// <exception cref="ArgumentNullException">Exception throw when <paramref name="serverService"/> is null</exception>
        public TendencyManagerViewModel(IServerWrapperService serverService)
        {
            if (serverService == null)
            {
                throw new ArgumentNullException("serverService");
            }

            m_ServerService = serverService;

            // The bands meet at -2 and 2. How a value sitting exactly on a boundary is placed
            // depends on TendencyItemViewModel.UpdateSelection.
            m_NeutralItem = new TendencyItemViewModel(TendencyItemType.Neutral, -2, 2);
            // The outer bands stop at -100 and 100, yet an increase can go past 100 percent;
            // whether such a value gets selected also depends on UpdateSelection.
            m_NegativeItem = new TendencyItemViewModel(TendencyItemType.Negative, -100, -2);
            m_PositiveItem = new TendencyItemViewModel(TendencyItemType.Positive, 2, 100);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the positive tendency item view model
        /// </summary>
        public TendencyItemViewModel PositiveItem
        {
            get { return m_PositiveItem; }
        }

        /// <summary>
        /// Gets the negative tendency item view model
        /// </summary>
        public TendencyItemViewModel NegativeItem
        {
            get { return m_NegativeItem; }
        }

        /// <summary>
        /// Gets the neutral tendency item view model
        /// </summary>
        public TendencyItemViewModel NeutralItem
        {
            get { return m_NeutralItem; }
        }

        /// <summary>
        /// Gets or sets the tendency percentage
        /// </summary>
        public double TendenceValueVariationPercentage
        {
            get { return m_TendenceValueVariationPercentage; }
            private set
            {
                if (m_TendenceValueVariationPercentage == value)
                {
                    return;
                }

                // What gets stored is the converter's output, not the raw value, so the getter
                // returns the display-adjusted percentage. The early-return check above compares
                // the raw value to that stored one.
                m_TendenceValueVariationPercentage = (double)DisplayTendencyPercentageConverter.Instance.Convert(value, typeof(double), null, System.Globalization.CultureInfo.CurrentUICulture);

                RaisePropertyChanged(() => TendenceValueVariationPercentage);
                RaisePropertyChanged(() => TendenceValueVariationPercentageString);
            }
        }

        /// <summary>
        /// Gets the tendency percetage in string format
        /// </summary>
        public string TendenceValueVariationPercentageString
        {
            get
            {
                // NaN means that no reference was available, and the localized default value is
                // shown in place of a number.
                if (double.IsNaN(m_TendenceValueVariationPercentage))
                {
                    return String.Format("{0}{1}", MeasuringResources.DefaultTendencyValue, MeasuringResources.Percentage);
                }

                return (string)DisplayTendencyPercentageConverter.Instance.Convert(m_TendenceValueVariationPercentage, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }



        /// <summary>
        /// Gets and sets if the tendency button is displayed
        /// </summary>
        public bool IsTendencyDisplayed
        {
            get { return m_IsTendencyDisplayed; }
            set
            {
                if (m_IsTendencyDisplayed == value)
                {
                    return;
                }

                m_IsTendencyDisplayed = value;

                RaisePropertyChanged(() => IsTendencyDisplayed);
            }
        }

        /// <summary>
        /// Gets or sets if the tendency is a production (inverse the color)
        /// </summary>
        public bool IsProduction
        {
            get { return m_IsProduction; }
            set
            {
                if (m_IsProduction == value)
                {
                    return;
                }

                m_IsProduction = value;
                RaisePropertyChanged(() => IsProduction);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Update the tendency values
        /// </summary>
        /// <param name="currentTotalEnergyValue">The current periode total energy value</param>
        /// <param name="referenceTotalEnergyValue">The reference periode total energy value</param>
        /// <param name="currentTotalEnergyCost">The current periode total energy cost</param>
        /// <param name="referenceTotalEnergyCost">The reference periode total energy cost</param>
        public void UpdateTendency(double currentTotalEnergyValue, double referenceTotalEnergyValue, double currentTotalEnergyCost, double referenceTotalEnergyCost)
        {
            // A zero reference would divide by zero, so the percentage is set to NaN. Cost
            // arguments are accepted but not used in this calculation.
            if (referenceTotalEnergyValue == 0)
            {
                TendenceValueVariationPercentage = double.NaN;
            }
            else
            {
                // Gives the relative change in percent. Example: current 120, reference 100 gives
                // (20 × 100) / 100 = 20.
                TendenceValueVariationPercentage = ((currentTotalEnergyValue - referenceTotalEnergyValue) * 100) / referenceTotalEnergyValue;
            }

            // All three items are handed the same percentage, so each one can decide whether it is
            // selected by its own range.
            m_NeutralItem.UpdateSelection(TendenceValueVariationPercentage);
            m_NegativeItem.UpdateSelection(TendenceValueVariationPercentage);
            m_PositiveItem.UpdateSelection(TendenceValueVariationPercentage);
        }

        #endregion Methods
    }
}
