using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    /// <summary>
    /// Template selector for SelectorState
    /// </summary>
    public class SelectorStateToTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// AutomaticState template
        /// </summary>
        public DataTemplate AutomaticStateTemplate { get; set; }

        /// <summary>
        /// BuildingProtectionHolidays template
        /// </summary>
        public DataTemplate BuildingProtectionHolidaysStateTemplate { get; set; }

        /// <summary>
        /// BuildingProtectionPriority template
        /// </summary>
        public DataTemplate BuildingProtectionPriorityStateTemplate { get; set; }

        /// <summary>
        /// LongAbsence template
        /// </summary>
        public DataTemplate LongAbsenceStateTemplate { get; set; }

        /// <summary>
        /// ShortAbsence template
        /// </summary>
        public DataTemplate ShortAbsenceStateTemplate { get; set; }

        /// <summary>
        /// StandbyHolidays template
        /// </summary>
        public DataTemplate StandbyHolidaysStateTemplate { get; set; }

        /// <summary>
        /// Stopped template
        /// </summary>
        public DataTemplate StoppedStateTemplate { get; set; }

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

            // The item is the boxed SelectorState value itself, not a view model; any other item
            // type gets null.
            if (item is SelectorState)
            {
                var si = (SelectorState)item;

                switch (si)
                {
                    case SelectorState.AutomaticState:
                        result = AutomaticStateTemplate;
                        break;
                    case SelectorState.BuildingProtectionHolidays:
                        result = BuildingProtectionHolidaysStateTemplate;
                        break;
                    case SelectorState.BuildingProtectionPriority:
                        result = BuildingProtectionPriorityStateTemplate;
                        break;
                    case SelectorState.LongAbsence:
                        result = LongAbsenceStateTemplate;
                        break;
                    case SelectorState.ShortAbsence:
                        result = ShortAbsenceStateTemplate;
                        break;
                    case SelectorState.StandbyHolidays:
                        result = StandbyHolidaysStateTemplate;
                        break;
                    // The Stopping state maps to the template named for the stopped state.
                    case SelectorState.Stopping:
                        result = StoppedStateTemplate;
                        break;

                    // Selector states with no case use the base selector's template.
                    default:
                        result = base.SelectTemplate(item, container);
                        break;
                }
            }

            return result;
        }
    }
}
