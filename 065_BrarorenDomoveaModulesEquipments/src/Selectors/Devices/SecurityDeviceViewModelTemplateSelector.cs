using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Security;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    /// <summary>
    /// Chooses the alarm template by device type for security devices only.
    /// </summary>
    public class SecurityDeviceViewModelTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Alarm sensor template
        /// </summary>
        public DataTemplate AlarmSensorTemplate { get; set; }

        /// <summary>
        /// Control template
        /// </summary>
        public DataTemplate AlarmControlTemplate { get; set; }

        /// <summary>
        /// Alarm zone template
        /// </summary>
        public DataTemplate AlarmZoneTemplate { get; set; }

        /// <summary>
        /// Global control template
        /// </summary>
        public DataTemplate GlobalAlarmControlTemplate { get; set; }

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
            SecurityDeviceViewModel model = item as SecurityDeviceViewModel;
            DataTemplate selectedTemplate = null;

            // Items that are not SecurityDeviceViewModel, or that have no Infos, skip the switch
            // and fall back below.
            if (model != null && model.Infos != null)
            {
                // Assumes Infos is a SimpleEquipmentObject; any other type throws here.
                switch (model.Infos.DeviceType)
                {
                    case DeviceType.AlarmControl:
                        selectedTemplate = AlarmControlTemplate;
                        break;

                    case DeviceType.AlarmMovementSensor:
                        selectedTemplate = AlarmSensorTemplate;
                        break;

                    case DeviceType.AlarmZone:
                        selectedTemplate = AlarmZoneTemplate;
                        break;

                    case DeviceType.GlobalAlarmControl:
                        selectedTemplate = GlobalAlarmControlTemplate;
                        break;
                }
            }

            // Unknown security device types and unset template properties both end at the base
            // selector.
            if (selectedTemplate == null)
            {
                selectedTemplate = base.SelectTemplate(item, container);
            }

            return selectedTemplate;
        }
    }
}
