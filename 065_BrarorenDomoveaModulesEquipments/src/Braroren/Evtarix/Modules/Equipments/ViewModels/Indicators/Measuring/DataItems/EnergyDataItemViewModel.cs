/*
 * Holds one point of a consumption series and exposes display strings for its consumption, its
 * cost and the tariffs that applied. Consumption is formatted by a converter chosen from
 * MeasureType, and cost goes through the shared currency converter. Tariff text comes from the
 * Tariffs list, with entries whose Id is -1 left out. Setters raise change notifications for the
 * dependent read-only strings so bindings refresh.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Evtarix.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.Converters;

#endregion

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    /// <summary>
    /// ViewModel class for an item in an Energetic series
    /// </summary>
    public class EnergyDataItemViewModel : ExtremaDataItemViewModel
    {
        #region Fields

        private string m_CurrencySymbol;
        private List<TariffItem> m_Tariffs;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="EnergyDataItemViewModel"/> class.
        /// </summary>
        /// <param name="clockService"></param>
        public EnergyDataItemViewModel(IClockService clockService)
            : base(clockService)
        {
        }

        #endregion

        #region Properties

        public MeasureType MeasureType { get; set; }

        public double Cost { get; set; }

        public string CurrencySymbol
        {
            get { return m_CurrencySymbol; }
            set
            {
                if (m_CurrencySymbol == value)
                    return;

                m_CurrencySymbol = value;
                RaisePropertyChanged(() => CurrencySymbol);
                // IntervalPeriodCostString has no setter, so it is notified here to make bound
                // views re-read the formatted Cost.
                RaisePropertyChanged(() => IntervalPeriodCostString);
            }
        }

        public string IntervalPeriodCostString
        {
            get
            {
                return (string)CurrencyConverter.Instance.Convert(Cost, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        public string IntervalConsumptionString
        {
            get
            {
                // Energy, CombustionGas and Water each pick their own unit converter, formatted in
                // the current UI culture; any other MeasureType yields an empty string.
                switch (MeasureType)
                {

                    case MeasureType.Energy:
                        return (string)new DisplayWattsHoursConverter().Convert(YValue, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);
                    case MeasureType.CombustionGas:
                        return (string)DisplayCubicMetersConverter.Instance.Convert(YValue, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);

                    case MeasureType.Water:
                        return (string)DisplayLitersConverter.Instance.Convert(YValue, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture);

                    default:
                        return string.Empty;
                }
            }
        }

        public List<TariffItem> Tariffs
        {
            get { return m_Tariffs; }
            set
            {
                // The check compares references, so assigning the same list instance after
                // changing its contents raises no notification.
                if (m_Tariffs == value)
                    return;

                m_Tariffs = value;
                RaisePropertyChanged(() => Tariffs);
                RaisePropertyChanged(() => HasTariffs);
            }
        }

        public bool HasTariffs
        {
            get
            {
                // True only if some tariff has an Id other than -1; a null list, an empty list or
                // one where every Id is -1 gives false.
                if (Tariffs != null)
                    return Tariffs.Any(t => t.Id != -1);

                return false;
            }
        }

        public string TariffsString
        {
            get
            {
                // Names are taken from tariffs whose Id is not -1 and deduplicated. For example, A
                // (Id 1), A (Id 2), B (Id 3) and C (Id -1) give "A, B"; a null list gives an empty
                // string.
                return Tariffs == null ? string.Empty : String.Join(", ", Tariffs.Where(t => t.Id != -1).Select(t => t.Name).Distinct().ToArray());
            }
        }

        #endregion
    }
}
