/*
 * Holds one weekday toggle for the custom recurrence list: the fixed day, whether it is checked,
 * and its localized name.
 */
using System;

using Braroren.Domovea.Infrastructure.ViewModels;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public class DayItemViewModel : BrarorenViewModelBase
    {
        #region attributes

        private readonly DayOfWeek m_Day;

        #endregion

        #region properties

        public bool IsChecked { get; set; }

        public string DayLabel
        {
            // The resource key is "Day" followed by the enum name, so DayOfWeek.Monday looks up
            // "DayMonday".
            get { return this.LocalizationService.GetString("OthersResources", string.Format("Day{0}", this.m_Day.ToString())); }
        }

        public DayOfWeek Day
        {
            get { return this.m_Day; }
        }

        #endregion

        #region constructor

        public DayItemViewModel(DayOfWeek day, bool isChecked)
        {
            this.m_Day = day;
            this.IsChecked = isChecked;
        }

        #endregion
    }
}
