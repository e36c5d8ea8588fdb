/*
 * History kinds 0 to 5; the upper-case and HIT_ members are other names for them.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum HistoryItemType
    {
        Tariff,
        Subscription,
        DeviceProperty,
        MeasureHistory,
        Usage,
        EnergyGathering,
        Measurement = MeasureHistory,
        /// <summary>
        /// SUBSCRIPTION_TARIFF_CHANGES is the only new value among the aliases, 6.
        /// </summary>
        SUBSCRIPTION_TARIFF_CHANGES = 6,
        DEVICE_PROPERTY = DeviceProperty,
        HIT_DeviceProperty = DeviceProperty,
        HIT_EnergyGathering = EnergyGathering,
        HIT_MeasureHistory = MeasureHistory,
        HIT_Subscription = Subscription,
        HIT_Tariff = Tariff,
        HIT_Usage = Usage,
        TARIFF = Tariff
    }
}
