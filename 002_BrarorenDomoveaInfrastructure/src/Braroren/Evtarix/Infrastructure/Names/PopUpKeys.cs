/*
 * Holds the string keys of pop-up views as constants. Most values equal their member names, but
 * four differ: ChooseDisplayModePopUpView, GroupGroupedActionsView, EquipmentDetailsPopUpView and
 * CustomRecursivityView.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    public static class PopUpKeys
    {
        /// <summary>
        /// The value is ChooseDisplayMode, without the PopUpView suffix of the member name.
        /// GroupGroupedActionsView below likewise drops View from its value.
        /// </summary>
        public const string ChooseDisplayModePopUpView = "ChooseDisplayMode";
        public const string GroupGroupedActionsView = "GroupGroupedActions";
        public const string DurationSetterView = "DurationSetterView";
        public const string AlarmZoneSwitchStateView = "AlarmZoneSwitchStateView";
        public const string FastGroupNavigationView = "FastGroupNavigationView";
        public const string CategoryFilterPopUpView = "CategoryFilterPopUpView";
        public const string SlidingPeriodSetterView = "SlidingPeriodSetterView";
        public const string TariffCostSetterView = "TariffCostSetterView";
        public const string ChoosePeriodViewModePopUpView = "ChoosePeriodViewModePopUpView";
        public const string ChooseEnergyConsumptionViewModePopUpView = "ChooseEnergyConsumptionViewModePopUpView";
        public const string ChooseSeriesViewModePopUpView = "ChooseSeriesViewModePopUpView";
        public const string ChooseTariffFiltersPopUpView = "ChooseTariffFiltersPopUpView";
        public const string ChooseTemperaturePopUpView = "ChooseTemperaturePopUpView";
        /// <summary>
        /// SystemStateChooserView and TimeSetterView below hold the same strings as the PageNames
        /// members of those names.
        /// </summary>
        public const string SystemStateChooserView = "SystemStateChooserView";
        public const string EquipmentSettingsBarView = "EquipmentSettingsBarView";
        public const string PasswordChooserView = "PasswordChooserView";
        /// <summary>
        /// The value is spelled EquipementDetailsPopUpView, unlike the member name. Any view
        /// matched by this key must use the value as it stands.
        /// </summary>
        public const string EquipmentDetailsPopUpView = "EquipementDetailsPopUpView";
        public const string UpdateColorPresetPopUpView = "UpdateColorPresetPopUpView";
        public const string EnergySynthesisGroupedPopUpView = "EnergySynthesisGroupedPopUpView";
        public const string ChooseFrontsView = "ChooseFrontsView";
        public const string SetPointSetterView = "SetPointSetterView";
        public const string CameraArchiveSettingsBarView = "CameraArchiveSettingsBarView";
        public const string CameraArchiveFilterPopUpView = "CameraArchiveFilterPopUpView";
        public const string ChooseHouseStatusPopUpView = "ChooseHouseStatusPopUpView";
        /// <summary>
        /// The sequence, occurrence, recursivity and trigger keys follow here.
        /// CustomRecursivityView carries the value CustomRecursivitySettingsView.
        /// </summary>
        public const string SequenceDayDetailsPopUpView = "SequenceDayDetailsPopUpView";
        public const string OccurrenceSettingsView = "OccurrenceSettingsView";
        public const string ShiftOccurrenceView = "ShiftOccurrenceView";
        public const string ChooseRecursivityTypeView = "ChooseRecursivityTypeView";
        public const string ChooseTriggerView = "ChooseTriggerView";
        public const string CustomRecursivityView = "CustomRecursivitySettingsView";
        public const string RecursivityStepView = "RecursivityStepView";
        public const string SequencePeriodFilterPopUpView = "SequencePeriodFilterPopUpView";
        public const string TriggerStartTimePopUpSetterView = "TriggerStartTimePopUpSetterView";
        public const string TriggerEndDateSetterView = "TriggerEndDateSetterView";
        public const string AutomationContextualMenuView = "AutomationContextualMenuView";
        public const string WeekModelSetterView = "WeekModelSetterView";
        public const string DayTimeLineContextualMenuView = "DayTimeLineContextualMenuView";
        public const string CameraFullscreenPopupView = "CameraFullscreenPopupView";
        public const string CameraArchiveFullscreenPopupView = "CameraArchiveFullscreenPopupView";
        public const string NotificationFilterPopUpView = "NotificationFilterPopUpView";
        public const string NotificationSettingsBarView = "NotificationSettingsBarView";
        public const string NotificationWithArchiveView = "NotificationWithArchiveView";
        public const string DoorphoneNotificationView = "DoorphoneNotificationView";
        public const string DoorphoneAlertView = "DoorphoneAlertView";
        public const string TimeSetterView = "TimeSetterView";
        public const string GeneralMenuView = "GeneralMenuView";
        public const string CleanScreenPopupView = "CleanScreenPopupView";
        /// <summary>
        /// The generic input keys follow. Of these, only TimeSetterView has a PageNames
        /// counterpart; DateSetterView, DateView, MonthDateSetterView and FullTimeSetterView have
        /// none.
        /// </summary>
        public const string NumericPadView = "NumericPadView";
        public const string TextInputView = "TextInputView";
        public const string DateSetterView = "DateSetterView";
        public const string DateView = "DateView";
        public const string MonthDateSetterView = "MonthDateSetterView";
        public const string FullTimeSetterView = "FullTimeSetterView";
    }
}
