/*
 * Maps server communication contracts onto business history model objects through extension
 * methods named Convert. Tariffs and subscriptions are copied field by field, and the older
 * subscription contract lacks the production and default flags carried by the V2 one. A
 * DeviceProperty is first rebuilt as a DevicePropertyV2 and then goes through the same switch,
 * which picks the business measure type from the server's numeric property data type. Measure
 * histories get their date through the shared GenericSerializer. Each Convert throws
 * ArgumentNullException on a null source and builds a new object on every call.
 */
namespace Braroren.Domovea.Communication.History
{
    using System;

    using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
    using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
    using PropertyDataType = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.PropertyDataType;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// History object converter
    /// </summary>
    public static class HistoryObjectConverter
    {
        /// <summary>
        /// Generic serializer
        /// </summary>
        private static readonly GenericSerializer m_Serializer = new GenericSerializer();

        /// <summary>
        /// Convert a tariff
        /// </summary>
        /// <param name="serverTariff">tariff to convert</param>
        /// <returns>converted tariff</returns>
        public static TariffItem Convert(this Tariff serverTariff)
        {
            // Called as an extension method, so a null receiver reaches this check instead of
            // failing with a NullReferenceException at the call site.
            if (serverTariff == null)
            {
                throw new ArgumentNullException("serverTariff");
            }

            // Id, name, subscription id, cost and device tariff id are passed positionally, so
            // their order must match the TariffItem constructor.
            return new TariffItem(serverTariff.Id, serverTariff.Name, serverTariff.SubscriptionId, serverTariff.Cost, serverTariff.DeviceTariffId);
        }

        /// <summary>
        /// Convert a subscription
        /// </summary>
        /// <param name="serverSubscription">subscription to convert</param>
        /// <returns>converted subscription</returns>
        public static SubscriptionItem Convert(this Subscription serverSubscription)
        {
            if (serverSubscription == null)
            {
                throw new ArgumentNullException("serverSubscription");
            }

            // The cast keeps the numeric value of the server's subscription type, so the business
            // SubscriptionType enum must number its members the same way; a number with no
            // matching member still converts, to an unnamed enum value.
            return new SubscriptionItem(serverSubscription.Id, serverSubscription.Name, (Business.HouseConfig.Enums.SubscriptionType)serverSubscription.SubscriptionType, serverSubscription.CurrentTariffId, serverSubscription.DeviceTariffUrn);
        }

        /// <summary>
        /// Convert a subscription
        /// </summary>
        /// <param name="serverSubscription">subscription to convert</param>
        /// <returns>converted subscription</returns>
        public static SubscriptionItem Convert(this SubscriptionV2 serverSubscription)
        {
            if (serverSubscription == null)
            {
                throw new ArgumentNullException("serverSubscription");
            }

            // Same mapping as the Subscription overload, plus IsProduction and IsDefault, which
            // the shorter SubscriptionItem constructor above does not receive.
            return new SubscriptionItem(serverSubscription.Id, serverSubscription.Name, (Business.HouseConfig.Enums.SubscriptionType)serverSubscription.SubscriptionType, serverSubscription.CurrentTariffId, serverSubscription.DeviceTariffUrn, serverSubscription.IsProduction, serverSubscription.IsDefault);
        }

        /// <summary>
        /// Convert a device property
        /// </summary>
        /// <param name="serverDeviceProperty">device property to convert</param>
        /// <returns>converted device property</returns>
        public static Measure Convert(this DeviceProperty serverDeviceProperty)
        {
            if (serverDeviceProperty == null)
            {
                throw new ArgumentNullException("serverDeviceProperty");
            }

            // Rather than repeating the switch, the older contract is copied into a
            // DevicePropertyV2 and converted by the V2 overload. The copy passes 0 for the two
            // trailing constructor arguments, which the older contract has no fields for.
            return Convert(
                new DevicePropertyV2(
                    serverDeviceProperty.Id,
                    serverDeviceProperty.Name,
                    serverDeviceProperty.PropertyDataType,
                    serverDeviceProperty.DeviceUrn, 
                    serverDeviceProperty.SubscriptionId,
                    serverDeviceProperty.IsSchedulationEnabled,
                    serverDeviceProperty.CurrentYear,
                    serverDeviceProperty.SchedulationDefinition,
                    serverDeviceProperty.MeasureCreationDate,
                    serverDeviceProperty.MeasureType,
                    serverDeviceProperty.MeasurePeriodicity,
                    serverDeviceProperty.MeasureMaxSize,
                    serverDeviceProperty.IsMeasureEnabled,
                    serverDeviceProperty.MeasureLastGarbage,
                    serverDeviceProperty.MeasureGarbagePeriodicity,
                    serverDeviceProperty.MeasureReferenceModes,
                    serverDeviceProperty.MeasureSavePolicy, 0, 0));
        }

        /// <summary>
        /// Convert a device property
        /// </summary>
        /// <param name="serverDeviceProperty">device property to convert</param>
        /// <returns>converted device property</returns>
        public static Measure Convert(this DevicePropertyV2 serverDeviceProperty)
        {
            if (serverDeviceProperty == null)
            {
                throw new ArgumentNullException("serverDeviceProperty");
            }

            // PropertyDataType is compared as an Int32 against the server enum's values. Any
            // number not listed here falls to the default branch and becomes AlarmExt.
            switch (serverDeviceProperty.PropertyDataType)
            {
                // Integer16 and String properties share the Textual measure type.
                case (Int32)PropertyDataType.Integer16:
                case (Int32)PropertyDataType.String:
                    {
                        // Every branch passes the same arguments except the business measure type.
                        // The fifth argument is always false. The last is true only when the
                        // server's MeasureType equals None of the common enumerations, not of the
                        // business enum named in the second argument.
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Textual,
                            serverDeviceProperty.DeviceUrn, 
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId, 
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // Only Float maps to Numerical, so a 16-bit integer property is treated as textual
                // rather than numerical.
                case (Int32)PropertyDataType.Float:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Numerical,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // Only the exact Alarm value gives the Alarm type; unrecognised data types get
                // AlarmExt in the default branch.
                case (Int32)PropertyDataType.Alarm:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Alarm,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // Media properties keep their own measure type.
                case (Int32)PropertyDataType.Media:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Media,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }
                // Thermostat properties keep their own measure type.
                case (Int32)PropertyDataType.Thermostat:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Thermostat,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // The server's electricity measures and counters are 034's energy measures.
                case (Int32)PropertyDataType.ElectricalConsomation:
                // Consumption, production and counter properties all get the single Energy measure
                // type, so the measure type alone no longer tells them apart.
                case (Int32)PropertyDataType.ElectricalProduction:
                case (Int32)PropertyDataType.Counter:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Energy,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // Temperature properties get the Temperature measure type.
                case (Int32)PropertyDataType.Temperature:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.Temperature,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // KeyValue properties get the KeyValue measure type.
                case (Int32)PropertyDataType.KeyValue:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.KeyValue,
                            serverDeviceProperty.DeviceUrn, 
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }

                // Covers every other numeric value, so an unknown data type never throws here and
                // still yields a Measure.
                default:
                    {
                        return new Measure(serverDeviceProperty.Id,
                            Business.History.Enums.MeasureType.AlarmExt,
                            serverDeviceProperty.DeviceUrn,  
                            serverDeviceProperty.IsMeasureEnabled,
                            false,
                            serverDeviceProperty.SubscriptionId,  
                            serverDeviceProperty.MeasureReferenceModes, 
                            serverDeviceProperty.UsageId, 
                            serverDeviceProperty.EnergyGatheringId, 
                            serverDeviceProperty.MeasureType == (Int32)MeasureType.None);
                    }
            }
        }

        /// <summary>
        /// Convert a measure history
        /// </summary>
        /// <param name="serverMeasureHistory">measure history to convert</param>
        /// <returns>converted measure history</returns>
        public static Business.History.Model.History.MeasureHistory Convert(this Braroren.Open.Common.CommunicationLayer.ContractsV2.MeasureHistory serverMeasureHistory)
        {
            // A null history is rejected before the serializer is touched.
            if (serverMeasureHistory == null)
            {
                throw new ArgumentNullException("serverMeasureHistory");
            }

            // The server sends the history date in serialized form, and the shared serializer
            // turns it back into a DateTime. DateTime.MaxValue is passed as the fourth argument
            // for every converted history, and IsStoredInRam is copied as is.
            return new Business.History.Model.History.MeasureHistory(serverMeasureHistory.Id, serverMeasureHistory.DevicePropertyId, m_Serializer.Deserialize<DateTime>(serverMeasureHistory.HistoryDate), DateTime.MaxValue, serverMeasureHistory.IsStoredInRam);
        }
    }
}
