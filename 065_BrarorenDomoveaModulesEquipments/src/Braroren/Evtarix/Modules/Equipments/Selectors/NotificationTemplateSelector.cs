/*
 * Chooses the data template for a notification item from a numeric Type read off either of two
 * notification view model kinds. The item is first tried as NotificationViewModel, then as
 * NotificationWithArchiveViewModel, and anything else leaves the type at 0. The type picks one of
 * five templates, with type 3 further split by the notification message. Any path that ends
 * without a template falls back to DefaultNotificationTemplate.
 */
#region Usings

using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Communication.Notification;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;

#endregion

namespace Braroren.Evtarix.Modules.Equipments.Selectors
{
    public class NotificationTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultNotificationTemplate { get; set; }
        public DataTemplate SecurityNotificationTemplate { get; set; }
        public DataTemplate DoorPhoneNotificationTemplate { get; set; }
        public DataTemplate WindAlarmNotificationTemplate { get; set; }
        public DataTemplate FrostAlarmNotificationTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate returnTemplate = null;

            if (item != null)
            {
                // Stays 0 when the item is neither view model type, which skips the switch and
                // ends in the default template.
                var type = 0;
                var notificationViewModel = item as NotificationViewModel;

                if (notificationViewModel != null)
                {
                    type = notificationViewModel.Type;
                }
                else
                {
                    var notificationWithArchive = item as NotificationWithArchiveViewModel;

                    if (notificationWithArchive != null)
                    {
                        type = notificationWithArchive.Type;
                    }
                }

                if (type != 0)
                {
                    switch (type)
                    {
                        case 0:
                        case 2:
                            returnTemplate = DefaultNotificationTemplate;
                            break;
                        case 3:
                            // Only a NotificationViewModel is checked for the frost and wind
                            // message strings, so a type-3 NotificationWithArchiveViewModel always
                            // gets SecurityNotificationTemplate.
                            if(notificationViewModel != null && notificationViewModel.NotificationInfos.Message == "IsFrostAlarm")
                            {
                                returnTemplate = FrostAlarmNotificationTemplate;
                            }
                            else if(notificationViewModel != null && notificationViewModel.NotificationInfos.Message == "IsWindAlarm")
                            {
                                returnTemplate = WindAlarmNotificationTemplate;
                            }
                            else
                            {
                                returnTemplate = SecurityNotificationTemplate;
                            }
                            break;
                        case 1:
                            returnTemplate = DoorPhoneNotificationTemplate;
                            break;
                        default:
                            returnTemplate = DefaultNotificationTemplate;
                            break;
                    }
                }
            }

            // Catches a null item, a zero type and a matched template property that was never set.
            // In each of these cases the default is returned, unless it too is unset.
            if (returnTemplate == null)
            {
                returnTemplate = DefaultNotificationTemplate;
            }
                
            return returnTemplate;
        }
    }
}
