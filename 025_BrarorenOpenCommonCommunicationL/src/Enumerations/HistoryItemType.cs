/*
 * Six history item kinds, numbered 0 to 5 in the order written.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum HistoryItemType
    {
        Tariff, Subscription, DeviceProperty, MeasureHistory, Usage, EnergyGathering
    }
}
