using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract
{
    // The aggregate service contracts of the virtual device hosts. A virtual device host gathers all the
    // devices of one kind; a call on one of these contracts names the urn of a device and runs the
    // operation of the same name on that device's service (IAggregateSwitchPowerServiceContract on
    // ISwitchPowerService). The operations are therefore the device services' own, not listed here.

    /// <summary>
    /// Aggregate contract of the devices with the IAlarmCodeService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateAlarmCodeServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IAlarmControlService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateAlarmControlServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IAlarmIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateAlarmIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IAlarmZoneService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateAlarmZoneServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IAtcThermostatService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateAtcThermostatServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IBinarySensorIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateBinarySensorIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IBoostService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateBoostServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ICO2IndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateCO2IndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IDimmingService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateDimmingServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IECSModeSelectorService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateECSModeSelectorServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IElectricalEnergyIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateElectricalEnergyIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IElectricalPowerIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateElectricalPowerIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IElectricalTariffIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateElectricalTariffIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IFrostAlarmIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateFrostAlarmIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IGenericDeviceService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateGenericDeviceServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IGlobalAlarmControlService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateGlobalAlarmControlServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IGlobalModeSelectorsService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateGlobalModeSelectorsServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IHumidityIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateHumidityIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ILuminosityIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateLuminosityIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IMetadataService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateMetadataServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IModeSetPointControlService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateModeSetPointControlServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IModeSetPointControlServiceV2 service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateModeSetPointControlServiceContractV2
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IPTZControlService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregatePTZControlServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IPriorityService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregatePriorityServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IPulseService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregatePulseServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IRainIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateRainIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IRelativeDimmingService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateRelativeDimmingServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IRenderingControlService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateRenderingControlServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IShutterAutomationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateShutterAutomationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ISlatMotionService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateSlatMotionServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ISpeedIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateSpeedIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IStillImageService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateStillImageServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ISwitchPowerService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateSwitchPowerServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ITemperatureIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateTemperatureIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ITimerService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateTimerServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the ITwoWayMotionService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateTwoWayMotionServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IVentilationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateVentilationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IVolumeCountIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateVolumeCountIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IVolumeFlowIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateVolumeFlowIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IWeatherComfort531Service service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateWeatherComfort531ServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IWeatherComfortIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateWeatherComfortIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IWeatherComfortService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateWeatherComfortServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IWeatherStationIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateWeatherStationIndicationServiceContract
    {
    }

    /// <summary>
    /// Aggregate contract of the devices with the IWindAlarmIndicationService service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IAggregateWindAlarmIndicationServiceContract
    {
    }
}
