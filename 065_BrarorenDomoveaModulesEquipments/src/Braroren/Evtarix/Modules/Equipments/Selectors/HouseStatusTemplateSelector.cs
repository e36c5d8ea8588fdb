#region Usings

using System.Windows;
using System.Windows.Controls;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

#endregion

namespace Braroren.Evtarix.Modules.Equipments.Selectors
{
    /// <summary>
    /// Class used to determinate if the current item matches one of the DataType properties
    /// </summary>
    public class HouseStatusTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Data template for DataType AtHome
        /// </summary>
        public DataTemplate AtHomeTemplate { get; set; }

        /// <summary>
        /// Data template for DataType DoNotDisturb
        /// </summary>
        public DataTemplate DoNotDisturbTemplate { get; set; }

        /// <summary>
        /// Data template for DataType Guest
        /// </summary>
        public DataTemplate GuestTemplate { get; set; }

        /// <summary>
        /// Data template for DataType LongAbsence
        /// </summary>
        public DataTemplate LongAbsenceTemplate { get; set; }

        /// <summary>
        /// Data template for DataType Manual
        /// </summary>
        public DataTemplate ManualTemplate { get; set; }

        /// <summary>
        /// Data template for DataType Night
        /// </summary>
        public DataTemplate NightTemplate { get; set; }

        /// <summary>
        /// Data template for DataType ShortAbsence
        /// </summary>
        public DataTemplate ShortAbsenceTemplate { get; set; }

        /// <summary>
        /// Data template for DataType Watching
        /// </summary>
        public DataTemplate WatchingTemplate { get; set; }

        /// <summary>
        /// Gets the items and checks the type to determine what DataTemplate to return
        /// </summary>
        /// <param name="item">Item to evaluate</param>
        /// <param name="container">Container used for the template</param>
        /// <returns>Returns the DataTemplate that is correspondent to the assigned item or null</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item yields a null template, so WPF falls back to its default presentation.
            DataTemplate returnTemplate = null;

            if (item != null)
            {
                // This is a direct cast, so any non-null item that is not a HouseStatus throws
                // InvalidCastException instead of getting the default.
                HouseStatus status = (HouseStatus)item;
                switch (status)
                {
                    // Each status maps to its own template property. A template left unset in XAML
                    // returns null for that status.
                    case HouseStatus.AtHome:
                        returnTemplate = AtHomeTemplate;
                        break;
                    case HouseStatus.DoNotDisturb:
                        returnTemplate = DoNotDisturbTemplate;
                        break;
                    case HouseStatus.Guest:
                        returnTemplate = GuestTemplate;
                        break;
                    case HouseStatus.LongAbsence:
                        returnTemplate = LongAbsenceTemplate;
                        break;
                    case HouseStatus.Manual:
                        returnTemplate = ManualTemplate;
                        break;
                    case HouseStatus.Night:
                        returnTemplate = NightTemplate;
                        break;
                    case HouseStatus.ShortAbsence:
                        returnTemplate = ShortAbsenceTemplate;
                        break;
                    case HouseStatus.Watching:
                        returnTemplate = WatchingTemplate;
                        break;
                    default:
                        // Values outside the named statuses defer to the base selector.
                        returnTemplate = base.SelectTemplate(item, container);
                        break;
                }
            }

            return returnTemplate;
        }
    }
}
