/*
 * Picks a category template for a house item view model in two steps: first the item's
 * ContainerType, then, for device-like containers, the DeviceType from its Infos. Camera and
 * sequence containers map directly. The eleven device container kinds share one inner switch, so a
 * given device type gets the same template whichever of them holds it. Any path that ends with no
 * template falls back to the base selector at the end: the item is of another type, the type is
 * unmapped, or the chosen property was never set. Design mode returns null before any of this.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Helpers.Design;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;

namespace Braroren.Domovea.Modules.Equipments.Selectors.Devices
{
    public class DeviceViewModelToCategoryTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Template properties are assigned by whoever declares the selector. One left unset makes
        /// its devices fall through to the base selector's result.
        /// </summary>
        public DataTemplate LightTemplate { get; set; }
        public DataTemplate ShutterTemplate { get; set; }
        public DataTemplate SocketTemplate { get; set; }
        public DataTemplate CommandTemplate { get; set; }
        public DataTemplate HvacTemplate { get; set; }
        public DataTemplate KnxSceneTemplate { get; set; }
        public DataTemplate EnergyManagementTemplate { get; set; }
        public DataTemplate SensorTemplate { get; set; }
        public DataTemplate SecurityTemplate { get; set; }
        public DataTemplate OtherTemplate { get; set; }
        public DataTemplate CameraTemplate { get; set; }
        public DataTemplate SequenceTemplate { get; set; }
        public DataTemplate AllDeviceTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Returning before any cast means the designer needs none of the templates set.
            if (DesignTimeHelper.IsInDesignModeStatic)
            {
                return null;
            }
            // Items that are not HouseItemViewModelBase, including null, leave dataTemplate null
            // and reach the fallback in the return statement.
            var houseItemViewModel = item as HouseItemViewModelBase;
            // Starting from null lets the final null-coalescing return cover every path that picks
            // nothing.
            DataTemplate dataTemplate = null;

            if (houseItemViewModel != null)
            {
                switch (houseItemViewModel.ContainerType)
                {
                    // A Camera container gets CameraTemplate without its device type being read.
                    // Camera device types inside a device container reach the same template
                    // through the inner switch.
                    case ContainerType.Camera:
                        dataTemplate = CameraTemplate;
                        break;
                    case ContainerType.Sequence:
                        dataTemplate = SequenceTemplate;
                        break;
                    // For these container kinds Infos must be non-null, since its DeviceType is
                    // read without a check.
                    case ContainerType.Device:
                    case ContainerType.GlobalModeSelectorDevice:
                    case ContainerType.TemperatureDevice:
                    case ContainerType.ElectricalDevice:
                    case ContainerType.SecurityDevice:
                    case ContainerType.SensorDevice:
                    case ContainerType.MeasureSensorDevice:
                    case ContainerType.WeatherDevice:
                    case ContainerType.RgbLightDevice:
                    case ContainerType.VentilationDevice:
                    case ContainerType.BatteryDevice:
                        // The groups below follow the case labels rather than the template names.
                        // For example, Ventilation sits with the heating types under HvacTemplate,
                        // while HvacModule and the audio dimming and memory modules use
                        // SecurityTemplate.
                        switch (houseItemViewModel.Infos.DeviceType)
                        {
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Light:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.DimmableLuminaries:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LightEmittingDiode:
                                dataTemplate = LightTemplate;
                                break;
                            // MacroScene is the only device type mapped to KnxSceneTemplate.
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MacroScene:
                                dataTemplate = KnxSceneTemplate;
                                break;
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.CameraPtz:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.CameraOnOff:
                                dataTemplate = CameraTemplate;
                                break;
                            // Example: a TemperatureDevice container whose Infos.DeviceType is
                            // HeatingHeatPumpOnOff returns HvacTemplate from this group.
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingFloorModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Calefaction_NormalOrEconomic:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Calefaction_NormalReduceOrAntifrost:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingRadiatorModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingUnderfloorModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingHeatPumpOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingModuleProportionnel:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Ventilation:
                                dataTemplate = HvacTemplate;
                                break;
                            // Switching, output, timer and generic on/off or measure modules all
                            // share EnergyManagementTemplate here.
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.OutputModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MinuterieOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.EnergieMeasureOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ChauffeEauOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SwitchingModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SwitchingModuleMemories:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.AudioModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.OutputModuleProgressifMemories:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.GenericModuleOnOff:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.GenericMeasure:
                                dataTemplate = EnergyManagementTemplate;
                                break;
                            // All four measure modules, including MeasureModuleNoMeasuring, use
                            // SensorTemplate together with the luminosity sensor and both gauges.
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MeasureModuleBasicMeasuring:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MeasureModuleAdvancedMeasuring:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MeasureModuleMasterMeasuring:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MeasureModuleNoMeasuring:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LuminositySensor:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ConsumptionGauge:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SolarProductionGauge:
                                dataTemplate = SensorTemplate;
                                break;
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RadiatorePriseCourantTempeRegimeConfort:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RadiatorePriseCourantChaudConforRedAntigel:
                                dataTemplate = SocketTemplate;
                                break;
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SecurityModule:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.AudioModuleDimming:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.AudioModuleMemories:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HvacModule:
                                dataTemplate = SecurityTemplate;
                                break;
                            // DetecteurFumee and SensorModule go to OtherTemplate, not
                            // SensorTemplate.
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.DetecteurFumee:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SensorModule:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.DeviceManagerConfiguration:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingModuleMasterSlave:
                                dataTemplate = OtherTemplate;
                                break;
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.FicheCommandeMethodeRistourneChange:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.FicheCommandeMethodeChristaux:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.FicheCommandeMethodeGertsen:
                                dataTemplate = CommandTemplate;
                                break;
                            // Volet (shutter) gets ShutterTemplate with the other shutter and
                            // dimming outputs.
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Volet:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ShutterModule:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.UniversalOutput_AjustableFromPhaseToPhase:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.UniversalOutput_AjustableFromPhaseCut:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.UniversalOutput_AjustableFromPhaseCutWithLearning:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.UniversalOutput_DefinedAsALampOrDCVoltageOrMotor:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.MatriceMemoiresTelec:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ShutterAutomation:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ShutterTilting:
                            case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.OutputModuleDimming:
                                dataTemplate = ShutterTemplate;
                                break;
                            // Device types with no case get the base result, null in WPF, and the
                            // final return then asks the base selector again.
                            default:
                                dataTemplate = base.SelectTemplate(item, container);
                                break;
                        }
                        // This break leaves the outer switch; C# forbids falling through into the
                        // next case label, so it is required.
                        break;
                    // Any other container type also gets the base result.
                    default:
                        dataTemplate = base.SelectTemplate(item, container);
                        break;
                }
            }

            // The coalescing makes the base selector the last resort on every path, including a
            // matching template property left unset. Because the base DataTemplateSelector returns
            // null, the net result in those cases is null.
            return dataTemplate ?? base.SelectTemplate(item, container);
        }
    }
}
