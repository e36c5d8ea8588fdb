/*
 * Gathers the text keys used to name entries in device configuration data; for example,
 * DeviceItem.IsGroupAggregationExcluded queries the metadata with GROUPAGGREGATIONEXCLUSION. Every
 * member is a public const string, so its value is copied into each compiled caller, and changing
 * a value means rebuilding every assembly that uses it. Matching always depends on the value text,
 * not the constant's name, and in several places the two differ. The class has no fields,
 * properties or methods other than these constants.
 */
namespace Braroren.Domovea.Business.HouseConfig.Names
{
    /// <summary>
    /// Named like an enum but declared as a class, which lets its members be strings. It can be
    /// instantiated, although an instance carries nothing.
    /// </summary>
    public class XmlConfigurationEnum
    {
        /// <summary>
        /// DEVICEPARAMETERS and KNXPARAMETERS hold the same text. Because switch case labels must
        /// be distinct, only one of the two can appear in any given switch.
        /// </summary>
        public const string DEVICEPARAMETERS = "DeviceParameters";
        public const string ALLOWLEARNING = "AllowLearning";
        /// <summary>
        /// The value is FieldBusAddresses, which does not follow the constant's name.
        /// </summary>
        public const string KNXADDRESS = "FieldBusAddresses";
        public const string KNXPARAMETERS = "DeviceParameters";
        public const string DELAYAFTERSEND = "DelayAfterSend";
        /// <summary>
        /// Many address keys come as pairs for one quantity, one with Status and one with Target,
        /// such as StatusAddress and TargetAddress, or LoadLevelStatusAddress and
        /// LoadLevelTargetAddress.
        /// </summary>
        public const string STATUSADDRESS = "StatusAddress";
        public const string TARGETADDRESS = "TargetAddress";
        public const string LOADLEVELSTATUSADDRESS = "LoadLevelStatusAddress";
        public const string LOADLEVELTARGETADDRESS = "LoadLevelTargetAddress";
        public const string SCENEADDRESS = "SceneAddress";
        /// <summary>
        /// The value ends in uppercase ID, and that casing is part of the text.
        /// </summary>
        public const string SCENEID = "SceneID";
        public const string STOPADDRESS = "StopAddress";
        public const string UPDOWNADDRESS = "UpDownAddress";
        public const string STATEADDRESS = "StateAddress";
        
        public const string TEMPERATUREINDICATIONADDRESS = "TemperatureIndicationAddress";
        public const string BINARYSENSORADDRESS = "BinarySensorAddress";
        public const string STEPSTOPADDRESS = "StepStopAddress";
        public const string INCLINATIONSTATUSADDRESS = "InclinationStatusAddress";
        public const string INCLINATIONTARGETADDRESS = "InclinationTargetAddress";
        public const string POSITIONTARGETADDRESS = "PositionTargetAddress";
        public const string POSITIONSTATUSADDRESS = "PositionStatusAddress";
        /// <summary>
        /// In these keys the Target or Status part comes first, while in the volume keys below it
        /// comes after the quantity.
        /// </summary>
        public const string TARGETHVACMODEADDRESS = "TargetHVACModeAddress";
        public const string STATUSHVACMODEADDRESS = "StatusHVACModeAddress";
        public const string TARGETCOMFORTSETPOINTADDRESS = "TargetComfortSetpointAddress";
        public const string STATUSSETPOINTADDRESS = "StatusSetpointAddress";
        public const string LUMINOSITYINDICATIONADDRESS = "LuminosityIndicationAddress";
        public const string WINDSPEEDINDICATIONADDRESS = "WindSpeedIndicationAddress";

        /// <summary>
        /// Volume, mute and loudness each have one status key and one target key.
        /// </summary>
        public const string VOLUMESTATUSADDRESS = "VolumeStatusAddress";
        public const string VOLUMETARGETADDRESS = "VolumeTargetAddress";
        public const string MUTESTATUSADDRESS = "MuteStatusAddress";
        public const string MUTETARGETADDRESS = "MuteTargetAddress";
        public const string LOUDNESSSTATUSADDRESS = "LoudnessStatusAddress";
        public const string LOUDNESSTARGETADDRESS = "LoudnessTargetAddress";

        public const string HEATINGCOOLINGMODEADDRESS = "HeatingCoolingModeAddress";
        public const string HEATINGCOOLINGMODEINDICATIONADDRESS = "HeatingCoolingModeIndicationAddress";
        public const string TARGETAIRCOOLINGCOMFORTSETPOINTADDRESS = "TargetAirCoolingComfortSetpointAddress";
        /// <summary>
        /// The value is StatusCoolingComfortSetpointAddress, which lacks the Air that the constant
        /// name contains.
        /// </summary>
        public const string STATUSAIRCOOLINGCOMFORTSETPOINTADDRESS = "StatusCoolingComfortSetpointAddress";
        /// <summary>
        /// The constant is spelled DMMINGCONTROLADDRESS, and its text is DimmingControlAddress.
        /// </summary>
        public const string DMMINGCONTROLADDRESS = "DimmingControlAddress";

        public const string SOURCETARGETADDRESS = "SourceTargetAddress";
        /// <summary>
        /// CustomLabelON and CustomLabelOFF are separate keys from CustomButtonLabelON and
        /// CustomButtonLabelOFF further down.
        /// </summary>
        public const string CUSTOMLABELON = "CustomLabelON";
        public const string CUSTOMLABELOFF = "CustomLabelOFF";

        public const string HUMIDITYINDICATIONADDRESS = "HumidityIndicationAddress";
        public const string CO2INDICATIONADDRESS = "CO2IndicationAddress";




        //X3D
        public const string ALARMDEFAULTCAUSEADDRESS = "AlarmDefaultCauseAddress";
        public const string ELECTRICALENERGYADDRESS = "ElectricalEnergyAddress";
        public const string ELECTRICALTARIFFADDRESS = "ElectricalTariffAddress";
        public const string ELECTRICALTARIFF1 = "ElectricalTariff1";
        public const string ELECTRICALTARIFF2 = "ElectricalTariff2";
        public const string ELECTRICALTARIFF3 = "ElectricalTariff3";
        public const string ELECTRICALTARIFF4 = "ElectricalTariff4";
        public const string TARGETELECTRICALTARIFFADDRESS = "TargetElectricalTariffAddress";
        /// <summary>
        /// The constant name mixes cases; refer to it exactly as spelled.
        /// </summary>
        public const string DynamicBoostADDRESS = "DynamicBoostAddress";
        public const string ELECTRICALPOWERADDRESS = "ElectricalPowerAddress";
        public const string DEVICEREADINGINDICATION = "DeviceReadingIndication";
        //X3D - Priority
        public const string PARAMETER = "Parameter";
        public const string PRIORITYADDRESS = "PriorityAddress";
        public const string TIMERDURATION = "TimerDuration";
        public const string TIMERACTIVATION = "TimerActivation";
        public const string CUSTOMLABELSTART = "CustomLabelStart";
        public const string CUSTOMLABELBEGINPRIORITY = "CustomLabelBeginPriority";
        public const string CUSTOMLABELENDPRIORITY = "CustomLabelEndPriority";
        public const string PRIORITYMODE = "PriorityMode";
        /// <summary>
        /// DeviceItem reads this key with bool.Parse, so its stored value must be true or false.
        /// </summary>
        public const string GROUPAGGREGATIONEXCLUSION = "GroupAggregationExclusion";
        public const string PULSEDURATION = "PulseDuration"; 

        //Added for Lift button labels
        public const string CUSTOMLABELUP = "CustomButtonLabelUP";
        public const string CUSTOMLABELDOWN = "CustomButtonLabelDOWN";
        public const string CUSTOMBUTTONLABELON = "CustomButtonLabelON";
        public const string CUSTOMBUTTONLABELOFF = "CustomButtonLabelOFF";


        //added for monitoring consumption
        public const string MAXPOWERVALUE = "MaximumPowerValue";
        public const string MAXIMUMDEVISEPERDAYVALUE = "MaximumDevisePerDayValue";
        
        /// <summary>
        /// Four parallel zone series run from Z1 to Z9, nine keys each. Each value is a prefix
        /// followed by the zone digit, for example TemperatureIndicationZ3 for zone 3. The values
        /// drop the Address suffix that these constant names contain.
        /// </summary>
        public const string TEMPERATUREINDICATIONADDRESSZ1 = "TemperatureIndicationZ1";
        public const string TEMPERATUREINDICATIONADDRESSZ2 = "TemperatureIndicationZ2";
        public const string TEMPERATUREINDICATIONADDRESSZ3 = "TemperatureIndicationZ3";
        public const string TEMPERATUREINDICATIONADDRESSZ4 = "TemperatureIndicationZ4";
        public const string TEMPERATUREINDICATIONADDRESSZ5 = "TemperatureIndicationZ5";
        public const string TEMPERATUREINDICATIONADDRESSZ6 = "TemperatureIndicationZ6";
        public const string TEMPERATUREINDICATIONADDRESSZ7 = "TemperatureIndicationZ7";
        public const string TEMPERATUREINDICATIONADDRESSZ8 = "TemperatureIndicationZ8";
        public const string TEMPERATUREINDICATIONADDRESSZ9 = "TemperatureIndicationZ9";

        /// <summary>
        /// The values are HvacModeZ1 to HvacModeZ9, without the Status that the constant names
        /// contain.
        /// </summary>
        public const string HVACMODESTATUSZ1 = "HvacModeZ1";
        public const string HVACMODESTATUSZ2 = "HvacModeZ2";
        public const string HVACMODESTATUSZ3 = "HvacModeZ3";
        public const string HVACMODESTATUSZ4 = "HvacModeZ4";
        public const string HVACMODESTATUSZ5 = "HvacModeZ5";
        public const string HVACMODESTATUSZ6 = "HvacModeZ6";
        public const string HVACMODESTATUSZ7 = "HvacModeZ7";
        public const string HVACMODESTATUSZ8 = "HvacModeZ8";
        public const string HVACMODESTATUSZ9 = "HvacModeZ9";

        /// <summary>
        /// The values are SensorZ1 to SensorZ9.
        /// </summary>
        public const string SENSORSTATUSZ1 = "SensorZ1";
        public const string SENSORSTATUSZ2 = "SensorZ2";
        public const string SENSORSTATUSZ3 = "SensorZ3";
        public const string SENSORSTATUSZ4 = "SensorZ4";
        public const string SENSORSTATUSZ5 = "SensorZ5";
        public const string SENSORSTATUSZ6 = "SensorZ6";
        public const string SENSORSTATUSZ7 = "SensorZ7";
        public const string SENSORSTATUSZ8 = "SensorZ8";
        public const string SENSORSTATUSZ9 = "SensorZ9";

        /// <summary>
        /// StateZ keys are separate from the ZoneStateZ keys below.
        /// </summary>
        public const string STATEZ1 = "StateZ1";
        public const string STATEZ2 = "StateZ2";
        public const string STATEZ3 = "StateZ3";
        public const string STATEZ4 = "StateZ4";
        public const string STATEZ5 = "StateZ5";
        public const string STATEZ6 = "StateZ6";
        public const string STATEZ7 = "StateZ7";
        public const string STATEZ8 = "StateZ8";
        public const string STATEZ9 = "StateZ9";

        /// <summary>
        /// Both values end in Address, although the constant names do not.
        /// </summary>
        public const string POWERCUT = "PowerCutAddress";
        public const string SYSTEMSTATE = "SystemStateAddress";
        /// <summary>
        /// A fifth zone series, from ZoneStateZ1 to ZoneStateZ9.
        /// </summary>
        public const string ZONESTATEZ1 = "ZoneStateZ1";
        public const string ZONESTATEZ2 = "ZoneStateZ2";
        public const string ZONESTATEZ3 = "ZoneStateZ3";
        public const string ZONESTATEZ4 = "ZoneStateZ4";
        public const string ZONESTATEZ5 = "ZoneStateZ5";
        public const string ZONESTATEZ6 = "ZoneStateZ6";
        public const string ZONESTATEZ7 = "ZoneStateZ7";
        public const string ZONESTATEZ8 = "ZoneStateZ8";
        public const string ZONESTATEZ9 = "ZoneStateZ9";

        //ECS
        public const string ECSSYSTEMSTATEADDRESS = "ECSSystemStateAddress";
        public const string COMFORTMODEADDRESS = "ComfortModeAddress";
        public const string STANDBYMODEADDRESS = "StandByModeAddress";
        public const string ECONOMYMODEADDRESS = "EconomyModeAddress";
        public const string BUILDINGPROTECTIONMODEADDRESS = "BuildingProtectionModeAddress";
        public const string HEATINGINDICATIONADDRESS = "HeatingIndicationAddress";
        public const string COOLINGINDICATIONADDRESS = "CoolingIndicationAddress";

        //New features
        public const string CODECLIENTSOURCE = "CodeClientSource";
        public const string CODE = "Code";
        public const string USESERVERGLOBALCODE = "UseServerGlobalCode";


        //Added X2D
        public const string ALARMSTATUSG1 = "AlarmStatusG1";
        public const string ALARMSTATUSG2 = "AlarmStatusG2";
        public const string ALARMSTATUSG3 = "AlarmStatusG3";
        public const string ALARMSTATUSG4 = "AlarmStatusG4";
        public const string ALARMTARGETG1 = "AlarmOnOffG1";
        public const string ALARMTARGETG2 = "AlarmOnOffG2";
        public const string ALARMTARGETG3 = "AlarmOnOffG3";
        public const string ALARMTARGETG4 = "AlarmOnOffG4";
        public const string ISACTIVEG1 = "AlarmStateG1";
        public const string ISACTIVEG2 = "AlarmStateG2";
        public const string ISACTIVEG3 = "AlarmStateG3";
        public const string ISACTIVEG4 = "AlarmStateG4";

        /// <summary>
        /// Each of these keys keeps the Address suffix in both the name and the value.
        /// </summary>
        public const string DOOROPENEDADDRESS = "DoorOpenedAddress";
        public const string ANOMALYADDRESS = "AnomalyAddress";
        public const string DISCRETEPREALARMADDRESS = "DiscretePreAlarmAddress";
        public const string FULLPREALARMADDRESS = "FullPreAlarmAddress";
        public const string INTRUSIONADDRESS = "IntrusionAddress";
        public const string INTRUSIONCONFIRMEDADDRESS = "IntrusionConfirmedAddress";
        public const string ALERTADDRESS = "AlertAddress";
        public const string SILENTALERTADDRESS = "SilentAlertAddress";
        public const string FIREALARMADDRESS = "FireAlarmAddress";
        public const string TECHNICALALARMADDRESS = "TechnicalAlarmAddress";

        /// <summary>
        /// None of these keys ends in Address.
        /// </summary>
        public const string XMLURL = "XmlUrl";
        public const string REFRESHDELAY = "RefreshDelay";
        public const string DELTASTEP = "DeltaStep";
        public const string POSITIONENABLED = "PositionEnabled";
        public const string POSITIONINCLINATIONMODE = "PositionInclinationMode";
        public const string TEMPERATUREUNIT = "TemperatureUnit";
        public const string SENSORBEHAVIOR = "SensorBehavior";
        public const string SPEEDUNIT = "SpeedUnit";


        /// <summary>
        /// Four keys with plain names, none ending in Address.
        /// </summary>
        public const string READWRITEMODE = "ReadWriteMode";
        public const string DATAFORMAT = "DataFormat";
        public const string UNIT = "Unit";
        public const string ROUNDMODE = "RoundMode";

        public const string COMMUNICATIONMODE = "CommunicationMode";

        /// <summary>
        /// Red, green and blue each have one status key and one target key, six keys in all.
        /// </summary>
        public const string REDVALUESTATUSADDRESS = "RedValueStatusAddress";
        public const string REDVALUETARGETADDRESS = "RedValueTargetAddress";
        public const string GREENVALUESTATUSADDRESS = "GreenValueStatusAddress";
        public const string GREENVALUETARGETADDRESS = "GreenValueTargetAddress"; 
        public const string BLUEVALUESTATUSADDRESS = "BlueValueStatusAddress";
        public const string BLUEVALUETARGETADDRESS = "BlueValueTargetAddress";

        /// <summary>
        /// Six preset keys, from RGBPreset1 to RGBPreset6.
        /// </summary>
        public const string RGBPRESET1 = "RGBPreset1";
        public const string RGBPRESET2 = "RGBPreset2";
        public const string RGBPRESET3 = "RGBPreset3";
        public const string RGBPRESET4 = "RGBPreset4";
        public const string RGBPRESET5 = "RGBPreset5";
        public const string RGBPRESET6 = "RGBPreset6";
    }
}
