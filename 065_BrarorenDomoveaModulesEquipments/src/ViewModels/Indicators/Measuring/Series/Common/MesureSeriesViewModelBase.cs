/*
 * Holds the data points of one measured series and derives its vertical range from them.
 * PushNewData replaces DataItems on the UI thread and resets the selection. For consumption, gas
 * and water measures it also fills missing values. It then computes OfficialMininumValue and
 * OfficialMaximumValue from both the per-item extrema and the plotted values, sets MinimumValue
 * and MaximumValue with fallbacks, and calls UpdateComputedValues. Clear and UpdateCulture reset
 * or relabel the collection, then defer to the base class, which owns the range and period state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using System.Linq;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common
{
    /// <summary>
    /// TDataItem is limited to ExtremaDataItemViewModel, which supplies the YValue, Min, Max,
    /// XValue and XValueString used here.
    /// </summary>
    public abstract class MesureSeriesViewModelBase<TDataItem> : MultiViewSeriesViewModelBase where TDataItem : ExtremaDataItemViewModel
    {
        private readonly ExtendedObservableCollection<TDataItem> m_DataItems;
        private TDataItem m_SelectedItem;
        private Measure m_CurrentMeasure;
        private readonly MeasureType m_MeasureType;

        #region Constructors
        protected MesureSeriesViewModelBase(string deviceUrn, string deviceName, MeasureType measureType, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService)
            : base(deviceUrn, deviceName, historyService, serverWrapperService, clockService)
        {
            m_MeasureType = measureType;
            m_DataItems = new ExtendedObservableCollection<TDataItem>();
        }
        #endregion


        #region Properties

        public ExtendedObservableCollection<TDataItem> DataItems
        {
            get { return m_DataItems; }
        }

        public MeasureType MeasureType
        {
            get { return m_MeasureType; }
        }

        public TDataItem SelectedItem
        {
            get
            {
                return m_SelectedItem;
            }
            set
            {
                // There is no equality guard. Assigning the same item again still raises both
                // notifications and calls OnSelectedItemChanged, with old and new values equal.
                var oldValue = m_SelectedItem;
                m_SelectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
                RaisePropertyChanged(() => HasSelectedItem);
                // The hook runs after the notifications, so overrides see SelectedItem and
                // HasSelectedItem already updated.
                OnSelectedItemChanged(oldValue, value);
            }
        }
        
        public bool HasSelectedItem
        {
            get
            {
                return SelectedItem != null;
            }
        }

        public Measure CurrentMeasure
        {
            get
            {
                return m_CurrentMeasure;
            }
            set
            {
                if (m_CurrentMeasure == value)
                {
                    return;
                }
                m_CurrentMeasure = value;
                RaisePropertyChanged(() => CurrentMeasure);
            }
        }

        #endregion

        #region Methods



        /// <summary>
        /// Pushes the new data.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="measure">The measure.</param>
        protected virtual void PushNewData(List<TDataItem> items, Measure measure)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
                                                  {
                                                      DataItems.Clear();
                                                      // Clearing the selection fires OnSelectedItemChanged
                                                      // with the previous item, so an item from the old
                                                      // data is never left selected.
                                                      SelectedItem = null;

                                                      // For these three types a missing reading is shown
                                                      // as 0 rather than as a gap. The items are changed
                                                      // in place, so the caller's objects change too, and
                                                      // those zeros then count as values in the range
                                                      // below.
                                                      if (m_MeasureType == MeasureType.Consumption || m_MeasureType == MeasureType.Gas || m_MeasureType == MeasureType.Water)
                                                      {
                                                          items.ForEach(
                                                              item =>
                                                                  {

                                                                      if (double.IsNaN(item.YValue))
                                                                      {
                                                                          item.YValue = 0;
                                                                      }
                                                                  });
                                                      }

                                                      DataItems.AddRange(items);
                                                      CurrentMeasure = measure;

                                                      // Reset first, so a push with no usable data leaves
                                                      // NaN, which the fallbacks below turn into the 0..1
                                                      // range.
                                                      OfficialMininumValue = double.NaN;
                                                      OfficialMaximumValue = double.NaN;

                                                      if (items.Count(t => !double.IsNaN(t.YValue)) > 0)
                                                      {
                                                          // Only items with both Min and YValue present count.
                                                          // For example, items (YValue 5, Min 3) and (YValue
                                                          // 2, Min 4) give a Min of 3, and the smaller YValue
                                                          // 2 then lowers it to 2.
                                                          var muStampItems = items.FindAll(t => !double.IsNaN(t.Min) && !double.IsNaN(t.YValue));
                                                          OfficialMininumValue = muStampItems.Count > 0 ? muStampItems.Min(t => t.Min) : double.NaN;
                                                          var minV = muStampItems.Count > 0 ? muStampItems.Min(i => i.YValue) : 0;
                                                          // If no item qualified, the official value stays
                                                          // NaN: minV is 0, but NaN > 0 is false.
                                                          if (OfficialMininumValue > minV)
                                                          {
                                                              OfficialMininumValue = minV;
                                                          }

                                                      }

                                                      if (items.Count(t => !double.IsNaN(t.YValue)) > 0)
                                                      {
                                                          var muStampItems = items.FindAll(t => !double.IsNaN(t.Max) && !double.IsNaN(t.YValue));
                                                          // This mirrors the minimum. With items (YValue 10,
                                                          // Max 9) and (YValue 6, Max 8), Max gives 9 and
                                                          // YValue 10 then raises it to 10.
                                                          OfficialMaximumValue = muStampItems.Count > 0 ? muStampItems.Max(t => t.Max) : double.NaN;
                                                          var maxV = muStampItems.Count > 0 ? muStampItems.Max(i => i.YValue) : 0;
                                                          if (OfficialMaximumValue < maxV)
                                                          {
                                                              OfficialMaximumValue = maxV;
                                                          }

                                                      }

                                                      // NaN falls back to 0 and 1, the exact pair that
                                                      // IsEmpty tests for.
                                                      MinimumValue = double.IsNaN(OfficialMininumValue) ? 0 : OfficialMininumValue;
                                                      MaximumValue = double.IsNaN(OfficialMaximumValue) ? 1 : OfficialMaximumValue;

                                                      // Announces the range strings and labels once the
                                                      // new values are in place.
                                                      UpdateComputedValues();
                                                  }, false);
        }

        public override void Clear()
        {
            DataItems.Clear();
            SelectedItem = null;
            CurrentMeasure = null;
            // Base Clear sets both MinimumValue and MaximumValue to 0, which is not the 0..1 pair
            // IsEmpty checks.
            base.Clear();
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            // Takes a snapshot before clearing. Removing and re-adding the same instances raises
            // collection changes, so bound views rebuild their rows with the new labels.
            // SelectedItem is left as it is.
            var items = DataItems.ToList();
            DataItems.Clear();
            // Labels use the PeriodViewMode stored by the last RefreshData call.
            items.ForEach(m => m.XValueString = GetXValueString(PeriodViewMode, m.XValue));
            DataItems.AddRange(items);
            base.UpdateCulture(culture);
        }

        #endregion

        #region Model Changed
        /// <summary>
        /// Empty hook called by the SelectedItem setter on every assignment, including the resets
        /// to null in PushNewData and Clear.
        /// </summary>
        protected virtual void OnSelectedItemChanged(TDataItem oldValue, TDataItem newValue)
        {

        }

        #endregion
    }
}
