/*
 * Shared base for step actions that target one device. It keeps the device and sets the inherited
 * Category from its type, and GetAggregationTypeString then combines that category with the step
 * type. The mapping runs inside the constructor and throws InvalidOperationException for any type
 * it does not list, so no device step action can be built for such a device. Derived constructors
 * run after this mapping, so their own type checks only ever see types that already have a
 * category.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    public abstract class DeviceStepActionItemViewModelBase: StepActionViewModelBase
    {
        /// <summary>
        /// This is the same object passed to the base as the house object, kept here with its
        /// DeviceItem type so subclasses can read DeviceType, Urn and Metadatas through
        /// DeviceInfos.
        /// </summary>
        private readonly DeviceItem m_Device;

        protected DeviceStepActionItemViewModelBase(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            :base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            m_Device = device;
            // Category is set after the base constructor finishes, and the base constructor does
            // not read it, so the order is safe.
            Category = GetDeviceCategory(device.DeviceType);
        }

        public DeviceItem DeviceInfos { get { return m_Device; } }

        /// <summary>
        /// Groups device types into display categories. For example, Dimmer maps to Light, and
        /// PushButton maps to Command.
        /// </summary>
        private DeviceCategory GetDeviceCategory(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Swich:
                case DeviceType.PulseSwitch:
                case DeviceType.ShutterSwitch:
                case DeviceType.Appliance:
                    return DeviceCategory.Electricity;
                    
                case DeviceType.Dimmer:
                case DeviceType.Flood:
                    return DeviceCategory.Light;

                case DeviceType.PushButton:
                case DeviceType.RemoteControl:
                case DeviceType.AirSwitch:
                    return DeviceCategory.Command;
                    
                case DeviceType.DryContact:
                case DeviceType.InfraRedDetector:
                case DeviceType.SmokeDetector:
                case DeviceType.GasLineSecutiry:
                case DeviceType.BarrierProtection_ConstructionMaterial:
                case DeviceType.DoorBellProtection:
                case DeviceType.LightLevelDetector:
                case DeviceType.FloodingDetector:
                    return DeviceCategory.Sensor;
                    
                case DeviceType.Patio:
                    return DeviceCategory.Patio;

                case DeviceType.Shutter:
                case DeviceType.Blind:
                case DeviceType.Awning:
                case DeviceType.Curtain:
                case DeviceType.GarageDoor:
                case DeviceType.Gate:
                case DeviceType.MortorBrarorenShutter:
                case DeviceType.MortorBrarorenShutterWithoutTilt:
                case DeviceType.MortorBrarorenHeader:
                    return DeviceCategory.Shutter;

                // These three types are grouped under the Header category.
                case DeviceType.Mechanism:
                case DeviceType.Heater:
                case DeviceType.PilotWire:
                    return DeviceCategory.Header;
                    
                case DeviceType.ReleaseProtection_ConstructionMaterial:
                case DeviceType.Alarm:
                case DeviceType.GlobalAlarmControl:
                    return DeviceCategory.Security;

                default:
                    // Types with no category stop construction here, before any derived
                    // constructor body runs.
                    throw new InvalidOperationException("Device not supported");
            }
        }
    }
}
