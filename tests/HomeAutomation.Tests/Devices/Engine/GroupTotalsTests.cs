/*
 * Checks that a room group's electrical total drops to zero once its last meter is removed. The
 * group type is internal to the engine assembly, so it is built and driven by reflection. It is
 * created from a GroupBO, fed a list holding one Meter through AddElectricalEnergyDevices, then
 * emptied through RemoveElectricalEnergyDevices. Meanwhile the test keeps the last
 * EnergyHistoriesData the group publishes. Meter reports a fixed 5.0 energy and ignores every
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.DeviceEngine;
using Xunit;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// The group that GroupedDeviceManager builds for each room, summing the meters put in it.
    /// </summary>
    public class GroupTotalsTests
    {
        [Fact]
        public void AGroupWhoseLastMeterIsRemovedPublishesAZeroTotal()
        {
            Type groupType = typeof(DeviceEngine).Assembly.GetType("Braroren.Open.Server.Engine.DeviceEngine.Group");
            var group = (IGroup)Activator.CreateInstance(groupType, new object[] { new GroupBO(1, "Room", 0, "", "", "") });
            EnergyHistoriesData published = null;
            // Keeps only the latest publication, so each assert sees what the last Add or Remove
            // produced.
            group.EnergyHistoriesDataChange += (data, type) => published = data;
            var meters = new List<IElectricalEnergyIndicationService> { new Meter() };

            groupType.GetMethod("AddElectricalEnergyDevices").Invoke(group, new object[] { meters });
            // One meter at 5.0 gives a total of 5.0 in the first history entry.
            Assert.Equal(5.0, published.EnergyHistory[0].Energy);

            // Past the one-minute throttle between two sums.
            groupType.GetField("m_LastRefreshTimeElectric", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(group, DateTime.MinValue);
            // Removing the same list leaves the group with no meters, so the republished sum is
            // 0.0.
            groupType.GetMethod("RemoveElectricalEnergyDevices").Invoke(group, new object[] { meters });
            Assert.Equal(0.0, published.EnergyHistory[0].Energy);
        }

        /// <summary>
        /// Only GetEnergyHistory and Urn carry data. The events have empty accessors, so the
        /// group's subscriptions are dropped and this meter never pushes changes itself.
        /// </summary>
        private sealed class Meter : IElectricalEnergyIndicationService
        {
            public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange { add { } remove { } }
            public event Action<JournalItemData> AddJournalMessageRequested { add { } remove { } }
            public event CancelTimerEventHandler CancelTimer { add { } remove { } }
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public event StartTimerEventHandler StartTimer { add { } remove { } }
            public event Action<bool> PopulateMetadataDone { add { } remove { } }

            public EnergyHistoriesData GetEnergyHistory(HistoryMode mode) =>
                new EnergyHistoriesData { EnergyHistory = new List<EnergyHistoryData> { new EnergyHistoryData { Energy = 5.0, Cost = 1.0 } } };

            public bool IsProduction { get; set; }
            public bool IsUsageTotal { get; set; }
            public string Urn { get; set; } = "urn:meter";
            public Dictionary<string, string> Metadatas { get; set; }
            public IDeviceProperties DeviceProperties => null;
            public DeviceReadingIndication DeviceReadingIndication { get; set; }
            public IDeviceProperties GetProperties() => null;
            public object Invoke(string methodName, string parameter) => null;
            public DeviceSendActionResult SendAction(DeviceAction action) => null;
            public void SetPropertyValue(string propertyName, string propertyValue) { }
            public void TestDevice() { }
            public void UpdateDevice(string friendlyName, XmlDocument config) { }
            public string GetMetadata(string metadataId) => null;
            public Dictionary<string, string> GetMetadatas() => Metadatas;
            public void SetMetadata(string metadataId, string metadataValue) { }
            public void SetMetadatas(Dictionary<string, string> metadatas) { }
        }
    }
}
