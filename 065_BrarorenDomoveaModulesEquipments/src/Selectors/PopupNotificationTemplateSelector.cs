/*
 * Chooses the popup template for a notification. Frost and wind alarms get dedicated templates,
 * and any other non-null item gets the security template.
 */
using Braroren.Domovea.Communication.Notification;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Modules.Equipments.Selectors
{
    public class PopupNotificationTemplateSelector:DataTemplateSelector
    {
        public DataTemplate SecurityPopupNotificationTemplate { get; set; }
        public DataTemplate WindAlarmPopupNotificationTemplate { get; set; }
        public DataTemplate FrostAlarmPopupNotificationTemplate { get; set; }
        

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate result = null;

            // A null item yields no template at all.
            if(item != null)
            {
                NotificationViewModel notificationViewModel = item as NotificationViewModel;

                //test frost and windalarm
                result = this.SecurityPopupNotificationTemplate;

                // The alarm kind is recognised only by an exact, case-sensitive match on the
                // notification's message text. Items that are not NotificationViewModel fall
                // through to the security template.
                if(notificationViewModel != null && notificationViewModel.NotificationInfos.Message=="IsFrostAlarm")
                {
                    result = this.FrostAlarmPopupNotificationTemplate;
                } else if (notificationViewModel != null && notificationViewModel.NotificationInfos.Message == "IsWindAlarm")
                {
                    result = this.WindAlarmPopupNotificationTemplate;
                }
                else
                {
                    result = this.SecurityPopupNotificationTemplate;
                }
            }

            return result;
        }
    }
}
