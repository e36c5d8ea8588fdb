using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// Template selector for ZoneState
    /// </summary>
    public class ZoneStateToTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// AutomaticState template
        /// </summary>
        public DataTemplate AutomaticStateTemplate { get; set; }

        /// <summary>
        /// Skipped template
        /// </summary>
        public DataTemplate SkippedStateTemplate { get; set; }

        /// <summary>
        /// ScheduledSkipped template
        /// </summary>
        public DataTemplate ScheduledSkippedStateTemplate { get; set; }

        /// <summary>
        /// PIRAbsence template
        /// </summary>
        public DataTemplate PIRAbsenceStateTemplate { get; set; }

        /// <summary>
        /// TariffDown template
        /// </summary>
        public DataTemplate TariffDownStateTemplate { get; set; }

        /// <summary>
        /// Priority template
        /// </summary>
        public DataTemplate PriorityStateTemplate { get; set; }

        /// <summary>
        /// OpenedWindow template
        /// </summary>
        public DataTemplate OpenedWindowStateTemplate { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>
        /// Returns a <see cref="T:System.Windows.DataTemplate"/> or null. The default value is null.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // No template is chosen in the designer.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }

            DataTemplate result = null;

            // The item is the boxed ZoneState value itself; any other item type gets null.
            if (item is ZoneState)
            {
                var si = (ZoneState)item;

                switch (si)
                {
                    case ZoneState.AutomaticState:
                        result = AutomaticStateTemplate;
                        break;
                    case ZoneState.OpenedWindow:
                        result = OpenedWindowStateTemplate;
                        break;
                    case ZoneState.PIRAbsence:
                        result = PIRAbsenceStateTemplate;
                        break;
                    case ZoneState.Priority:
                        result = PriorityStateTemplate;
                        break;
                    case ZoneState.ScheduledSkipped:
                        result = ScheduledSkippedStateTemplate;
                        break;
                    case ZoneState.Skipped:
                        result = SkippedStateTemplate;
                        break;
                    case ZoneState.TariffDown:
                        result = TariffDownStateTemplate;
                        break;
                    // Zone states with no case use the base selector's template.
                    default:
                        result = base.SelectTemplate(item, container);
                        break;
                }
            }

            return result;
        }
    }
}
