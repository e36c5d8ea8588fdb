/*
 * Defines a fixed vocabulary of string keys as public constants, with no methods, fields or state,
 * so nothing needs to be called in any particular order. Most values end in "Address", and many
 * come as Status/Target pairs for the same quantity. Others are plain settings, labels and
 * numbered families for zones, groups, tariffs, presets, fan levels and fronts. An identifier
 * often differs from its value, and a few values are shared by two identifiers, so any comparison
 * against these constants depends on the string, not the name. Because every member is const,
 * referencing assemblies embed the value when they are compiled.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder
{
    /// <summary>
    /// Holds only const members. These are static by definition, so they are read as
    /// XmlConfigurationEnum.NAME. An instance can be created, but it carries nothing of its own.
    /// </summary>
    public class XmlConfigurationEnum
    {
        /// <summary>
        /// Same string as KNXPARAMETERS below. Both identifiers compile to "DeviceParameters", so
        /// code cannot tell them apart by value, and using both as case labels in one switch is a
        /// compile error.
        /// </summary>
        public const string DEVICEPARAMETERS = "DeviceParameters";
        public const string ALLOWLEARNING = "AllowLearning";
        /// <summary>
        /// The identifier says KNX but the value is "FieldBusAddresses". Matching is done on the
        /// value, so renaming the constant is harmless while editing the string changes the key.
        /// </summary>
        public const string KNXADDRESS = "FieldBusAddresses";
        /// <summary>
        /// Duplicates DEVICEPARAMETERS. If only one of the two strings is edited, they start to
        /// differ, and callers that used the identifiers interchangeably will split.
        /// </summary>
        public const string KNXPARAMETERS = "DeviceParameters";
        public const string DELAYAFTERSEND = "DelayAfterSend";
        /// <summary>
        /// Status and Target keys come in pairs for the same quantity, as here and in the load
        /// level, inclination, position, volume, mute and loudness lines that follow.
        /// </summary>
        public const string STATUSADDRESS = "StatusAddress";
        public const string TARGETADDRESS = "TargetAddress";
        /// <summary>
        /// The load-level pair keeps the Status/Target naming used above, with "LoadLevel" as
        /// prefix.
        /// </summary>
        public const string LOADLEVELSTATUSADDRESS = "LoadLevelStatusAddress";
        public const string LOADLEVELTARGETADDRESS = "LoadLevelTargetAddress";
        public const string SCENEADDRESS = "SceneAddress";
        /// <summary>
        /// Unlike the surrounding keys, the value is "SceneID" and ends in "ID", not "Address".
        /// </summary>
        public const string SCENEID = "SceneID";
        public const string STOPADDRESS = "StopAddress";
        public const string UPDOWNADDRESS = "UpDownAddress";
        /// <summary>
        /// "StateAddress" is distinct from the zone keys "StateZ1".."StateZ9" and
        /// "ZoneStateZ1".."ZoneStateZ9" further down. The three families do not overlap.
        /// </summary>
        public const string STATEADDRESS = "StateAddress";
        public const string TEMPERATUREINDICATIONADDRESS = "TemperatureIndicationAddress";
        public const string BINARYSENSORADDRESS = "BinarySensorAddress";
        public const string STEPSTOPADDRESS = "StepStopAddress";
        public const string INCLINATIONSTATUSADDRESS = "InclinationStatusAddress";
        public const string INCLINATIONTARGETADDRESS = "InclinationTargetAddress";
        public const string POSITIONTARGETADDRESS = "PositionTargetAddress";
        public const string POSITIONSTATUSADDRESS = "PositionStatusAddress";
        public const string TARGETHVACMODEADDRESS = "TargetHVACModeAddress";
        public const string STATUSHVACMODEADDRESS = "StatusHVACModeAddress";
        public const string TARGETCOMFORTSETPOINTADDRESS = "TargetComfortSetpointAddress";
        /// <summary>
        /// "StatusSetpointAddress" is a separate value from the heating and cooling comfort status
        /// keys later in the class.
        /// </summary>
        public const string STATUSSETPOINTADDRESS = "StatusSetpointAddress";
        public const string LUMINOSITYINDICATIONADDRESS = "LuminosityIndicationAddress";
        public const string WINDSPEEDINDICATIONADDRESS = "WindSpeedIndicationAddress";
        public const string VOLUMESTATUSADDRESS = "VolumeStatusAddress";
        public const string VOLUMETARGETADDRESS = "VolumeTargetAddress";
        public const string MUTESTATUSADDRESS = "MuteStatusAddress";
        public const string MUTETARGETADDRESS = "MuteTargetAddress";
        public const string LOUDNESSSTATUSADDRESS = "LoudnessStatusAddress";
        public const string LOUDNESSTARGETADDRESS = "LoudnessTargetAddress";
        public const string HEATINGCOOLINGMODEADDRESS = "HeatingCoolingModeAddress";
        public const string HEATINGCOOLINGMODEINDICATIONADDRESS = "HeatingCoolingModeIndicationAddress";
        /// <summary>
        /// The target value keeps "AirCooling", while its status counterpart on the next line does
        /// not. The pair's strings are therefore not symmetric.
        /// </summary>
        public const string TARGETAIRCOOLINGCOMFORTSETPOINTADDRESS = "TargetAirCoolingComfortSetpointAddress";
        /// <summary>
        /// The identifier mentions AirCooling, but the value "StatusCoolingComfortSetpointAddress"
        /// equals STATUSCOOLINGCOMFORTSETPOINTADDRESS further down. The two are one key under two
        /// names.
        /// </summary>
        public const string STATUSAIRCOOLINGCOMFORTSETPOINTADDRESS = "StatusCoolingComfortSetpointAddress";
        public const string DMMINGCONTROLADDRESS = "DimmingControlAddress";
        public const string SOURCETARGETADDRESS = "SourceTargetAddress";
        /// <summary>
        /// "CustomLabelON"/"CustomLabelOFF" differ from
        /// "CustomButtonLabelON"/"CustomButtonLabelOFF" declared later, so they are separate keys.
        /// </summary>
        public const string CUSTOMLABELON = "CustomLabelON";
        public const string CUSTOMLABELOFF = "CustomLabelOFF";
        public const string HUMIDITYINDICATIONADDRESS = "HumidityIndicationAddress";
        public const string CO2INDICATIONADDRESS = "CO2IndicationAddress";
        public const string ALARMDEFAULTCAUSEADDRESS = "AlarmDefaultCauseAddress";
        public const string ELECTRICALENERGYADDRESS = "ElectricalEnergyAddress";
        public const string ELECTRICALTARIFFADDRESS = "ElectricalTariffAddress";
        /// <summary>
        /// Four numbered tariff keys run 1 to 4. ELECTRICALTARIFFADDRESS and
        /// TARGETELECTRICALTARIFFADDRESS are separate "Address" keys, not members of this numbered
        /// run.
        /// </summary>
        public const string ELECTRICALTARIFF1 = "ElectricalTariff1";
        public const string ELECTRICALTARIFF2 = "ElectricalTariff2";
        public const string ELECTRICALTARIFF3 = "ElectricalTariff3";
        public const string ELECTRICALTARIFF4 = "ElectricalTariff4";
        public const string TARGETELECTRICALTARIFFADDRESS = "TargetElectricalTariffAddress";
        public const string DynamicBoostADDRESS = "DynamicBoostAddress";
        public const string ELECTRICALPOWERADDRESS = "ElectricalPowerAddress";
        public const string ELECTRICMETERDISPLAY = "ElectricMeterDisplay";
        public const string DEVICEREADINGINDICATION = "DeviceReadingIndication";
        /// <summary>
        /// A generic key, "Parameter", that is not tied to any device quantity.
        /// </summary>
        public const string PARAMETER = "Parameter";
        public const string PRIORITYADDRESS = "PriorityAddress";
        public const string TIMERDURATION = "TimerDuration";
        public const string TIMERACTIVATION = "TimerActivation";
        public const string CUSTOMLABELSTART = "CustomLabelStart";
        public const string CUSTOMLABELBEGINPRIORITY = "CustomLabelBeginPriority";
        public const string CUSTOMLABELENDPRIORITY = "CustomLabelEndPriority";
        public const string PRIORITYMODE = "PriorityMode";
        public const string GROUPAGGREGATIONEXCLUSION = "GroupAggregationExclusion";
        public const string PULSEDURATION = "PulseDuration";
        /// <summary>
        /// The identifier reads CUSTOMLABELUP, but the value is "CustomButtonLabelUP", in the same
        /// button-label style as CUSTOMBUTTONLABELON and OFF.
        /// </summary>
        public const string CUSTOMLABELUP = "CustomButtonLabelUP";
        public const string CUSTOMLABELDOWN = "CustomButtonLabelDOWN";
        public const string CUSTOMBUTTONLABELON = "CustomButtonLabelON";
        public const string CUSTOMBUTTONLABELOFF = "CustomButtonLabelOFF";
        /// <summary>
        /// Setting keys with no "Address" suffix; they sit alongside the address keys in the same
        /// class.
        /// </summary>
        public const string MAXPOWERVALUE = "MaximumPowerValue";
        public const string MAXIMUMDEVISEPERDAYVALUE = "MaximumDevisePerDayValue";
        /// <summary>
        /// Start of nine zone keys Z1 to Z9. The values drop the "Address" that the identifiers
        /// carry: "TemperatureIndicationZ" followed by 3 gives "TemperatureIndicationZ3", the same
        /// as TEMPERATUREINDICATIONADDRESSZ3.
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
        /// Nine HVAC mode zone keys. The values are "HvacModeZ1".."HvacModeZ9", mixed case, with no
        /// "Status" although the identifiers include it.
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
        /// Nine sensor zone keys whose values are "SensorZ1".."SensorZ9". The "STATUS" in the
        /// identifier does not appear in the value.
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
        /// Nine "StateZn" keys, distinct from the "ZoneStateZn" keys on the lines after POWERCUT
        /// and SYSTEMSTATE.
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
        /// The identifiers POWERCUT and SYSTEMSTATE are short, but their values end in "Address".
        /// </summary>
        public const string POWERCUT = "PowerCutAddress";
        public const string SYSTEMSTATE = "SystemStateAddress";
        /// <summary>
        /// The second nine-zone state family. Its prefix "ZoneState" keeps every value apart from
        /// the "StateZn" run above.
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
        /// <summary>
        /// Mode address keys: one system state key, then four mode keys and two heating/cooling
        /// indication keys.
        /// </summary>
        public const string ECSSYSTEMSTATEADDRESS = "ECSSystemStateAddress";
        public const string COMFORTMODEADDRESS = "ComfortModeAddress";
        public const string STANDBYMODEADDRESS = "StandByModeAddress";
        public const string ECONOMYMODEADDRESS = "EconomyModeAddress";
        public const string BUILDINGPROTECTIONMODEADDRESS = "BuildingProtectionModeAddress";
        public const string HEATINGINDICATIONADDRESS = "HeatingIndicationAddress";
        public const string COOLINGINDICATIONADDRESS = "CoolingIndicationAddress";
        /// <summary>
        /// Code-related settings: a source selector, a code value and a flag-style key.
        /// </summary>
        public const string CODECLIENTSOURCE = "CodeClientSource";
        public const string CODE = "Code";
        public const string USESERVERGLOBALCODE = "UseServerGlobalCode";
        /// <summary>
        /// Alarm groups are numbered G1 to G4 across three families. The status keys keep their
        /// name, the targets become "AlarmOnOffGn", and the ISACTIVE keys become "AlarmStateGn".
        /// </summary>
        public const string ALARMSTATUSG1 = "AlarmStatusG1";
        public const string ALARMSTATUSG2 = "AlarmStatusG2";
        public const string ALARMSTATUSG3 = "AlarmStatusG3";
        public const string ALARMSTATUSG4 = "AlarmStatusG4";
        /// <summary>
        /// The values read "AlarmOnOff", not "Target". Lookups must use
        /// "AlarmOnOffG1".."AlarmOnOffG4".
        /// </summary>
        public const string ALARMTARGETG1 = "AlarmOnOffG1";
        public const string ALARMTARGETG2 = "AlarmOnOffG2";
        public const string ALARMTARGETG3 = "AlarmOnOffG3";
        public const string ALARMTARGETG4 = "AlarmOnOffG4";
        /// <summary>
        /// The ISACTIVE identifiers map to "AlarmStateG1".."AlarmStateG4". No value here contains
        /// "IsActive".
        /// </summary>
        public const string ISACTIVEG1 = "AlarmStateG1";
        public const string ISACTIVEG2 = "AlarmStateG2";
        public const string ISACTIVEG3 = "AlarmStateG3";
        public const string ISACTIVEG4 = "AlarmStateG4";
        /// <summary>
        /// Group and zone name keys are written entirely in upper case, "NAMEG1" or "NAMEZ9",
        /// unlike the mixed-case values elsewhere. Exact-case matching needs that spelling.
        /// </summary>
        public const string NAMEG1 = "NAMEG1";
        public const string NAMEG2 = "NAMEG2";
        public const string NAMEG3 = "NAMEG3";
        public const string NAMEG4 = "NAMEG4";
        /// <summary>
        /// Nine zone name keys, Z1 to Z9, matching the zone count of the temperature, HVAC mode,
        /// sensor and state families.
        /// </summary>
        public const string NAMEZ1 = "NAMEZ1";
        public const string NAMEZ2 = "NAMEZ2";
        public const string NAMEZ3 = "NAMEZ3";
        public const string NAMEZ4 = "NAMEZ4";
        public const string NAMEZ5 = "NAMEZ5";
        public const string NAMEZ6 = "NAMEZ6";
        public const string NAMEZ7 = "NAMEZ7";
        public const string NAMEZ8 = "NAMEZ8";
        public const string NAMEZ9 = "NAMEZ9";
        /// <summary>
        /// Event address keys, each ending in "Address", from door opened through technical alarm.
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
        /// Two keys that are not addresses: "XmlUrl" and "RefreshDelay".
        /// </summary>
        public const string XMLURL = "XmlUrl";
        public const string REFRESHDELAY = "RefreshDelay";
        /// <summary>
        /// A run of per-device behaviour settings up to COMMUNICATIONMODE. Their values name modes,
        /// units or formats, not addresses.
        /// </summary>
        public const string DELTASTEP = "DeltaStep";
        public const string POSITIONENABLED = "PositionEnabled";
        public const string POSITIONINCLINATIONMODE = "PositionInclinationMode";
        public const string SHUTTERSTATEMODE = "ShutterStateMode";
        public const string TEMPERATUREUNIT = "TemperatureUnit";
        public const string SENSORBEHAVIOR = "SensorBehavior";
        public const string SPEEDUNIT = "SpeedUnit";
        public const string READWRITEMODE = "ReadWriteMode";
        public const string DATAFORMAT = "DataFormat";
        public const string UNIT = "Unit";
        public const string ROUNDMODE = "RoundMode";
        public const string COMMUNICATIONMODE = "CommunicationMode";
        /// <summary>
        /// Setpoint shifting has a current and a preset key. The current key's indication and ATC
        /// variants appear further down.
        /// </summary>
        public const string CURRENTSETPOINTSHIFTINGADDRESS = "CurrentSetpointShiftingAddress";
        public const string PRESETSETPOINTSHIFTINGADDRESS = "PresetSetpointShiftingAddress";
        /// <summary>
        /// This RGB family uses "RedValue..."; a second family using "Red..." without "Value"
        /// follows the presets. The six strings of each family are all distinct.
        /// </summary>
        public const string REDVALUESTATUSADDRESS = "RedValueStatusAddress";
        public const string REDVALUETARGETADDRESS = "RedValueTargetAddress";
        public const string GREENVALUESTATUSADDRESS = "GreenValueStatusAddress";
        public const string GREENVALUETARGETADDRESS = "GreenValueTargetAddress";
        public const string BLUEVALUESTATUSADDRESS = "BlueValueStatusAddress";
        public const string BLUEVALUETARGETADDRESS = "BlueValueTargetAddress";
        /// <summary>
        /// Six numbered RGB preset keys, 1 to 6.
        /// </summary>
        public const string RGBPRESET1 = "RGBPreset1";
        public const string RGBPRESET2 = "RGBPreset2";
        public const string RGBPRESET3 = "RGBPreset3";
        public const string RGBPRESET4 = "RGBPreset4";
        public const string RGBPRESET5 = "RGBPreset5";
        public const string RGBPRESET6 = "RGBPreset6";
        /// <summary>
        /// The second RGB status/target family. Each value differs from its "Value" counterpart
        /// above by that single word.
        /// </summary>
        public const string REDSTATUSADDRESS = "RedStatusAddress";
        public const string REDTARGETADDRESS = "RedTargetAddress";
        public const string GREENSTATUSADDRESS = "GreenStatusAddress";
        public const string GREENTARGETADDRESS = "GreenTargetAddress";
        public const string BLUESTATUSADDRESS = "BlueStatusAddress";
        public const string BLUETARGETADDRESS = "BlueTargetAddress";
        public const string OPENSTATEADDRESS = "OpenStateAddress";
        public const string CLOSESTATEADDRESS = "CloseStateAddress";
        /// <summary>
        /// "Indication" is a bare word, not an address key.
        /// </summary>
        public const string INDICATION = "Indication";
        /// <summary>
        /// The VENTILATION identifiers map to values starting with "Fan". Here
        /// "FanSpeedLevelStatusAddress" and "FanSpeedLevelTargetAddress" are the overall level
        /// pair.
        /// </summary>
        public const string VENTILATIONSPEEDSTATUSADDRESS = "FanSpeedLevelStatusAddress";
        public const string VENTILATIONSPEEDTARGETADDRESS = "FanSpeedLevelTargetAddress";
        /// <summary>
        /// Six per-level status keys, "FanLevel1StatusAddress" to "FanLevel6StatusAddress". The
        /// matching target keys follow in the same order.
        /// </summary>
        public const string VENTILATIONSPEED1STATUSADDRESS = "FanLevel1StatusAddress";
        public const string VENTILATIONSPEED2STATUSADDRESS = "FanLevel2StatusAddress";
        public const string VENTILATIONSPEED3STATUSADDRESS = "FanLevel3StatusAddress";
        public const string VENTILATIONSPEED4STATUSADDRESS = "FanLevel4StatusAddress";
        public const string VENTILATIONSPEED5STATUSADDRESS = "FanLevel5StatusAddress";
        public const string VENTILATIONSPEED6STATUSADDRESS = "FanLevel6StatusAddress";
        /// <summary>
        /// Target keys for fan levels 1 to 6. Level n here pairs with the status key of the same n
        /// above.
        /// </summary>
        public const string VENTILATIONSPEED1TARGETADDRESS = "FanLevel1TargetAddress";
        public const string VENTILATIONSPEED2TARGETADDRESS = "FanLevel2TargetAddress";
        public const string VENTILATIONSPEED3TARGETADDRESS = "FanLevel3TargetAddress";
        public const string VENTILATIONSPEED4TARGETADDRESS = "FanLevel4TargetAddress";
        public const string VENTILATIONSPEED5TARGETADDRESS = "FanLevel5TargetAddress";
        public const string VENTILATIONSPEED6TARGETADDRESS = "FanLevel6TargetAddress";
        public const string MAXIMUMSPEED = "MaximumSpeed";
        public const string COMMANDTYPE = "CommandType";
        public const string STATEMODE = "StateMode";
        /// <summary>
        /// "FlowValueAddress" is also the value of FLOWVALUEADDRESS, and COUNTVALUE on the next
        /// line shares its value with COUNTVALUEADDRESS. Each pair is one key under two names.
        /// </summary>
        public const string FLOWVALUE = "FlowValueAddress";
        public const string COUNTVALUE = "CountValueAddress";
        /// <summary>
        /// The identifier ends in VALUE, but the string is just "BoostSpeed".
        /// </summary>
        public const string BOOSTSPEEDVALUE = "BoostSpeed";
        public const string WINDALARMINDICATIONADDRESS = "WindAlarmIndicationAddress";
        public const string FROSTALARMINDICATIONADDRESS = "FrostAlarmIndicationAddress";
        public const string DAYNIGHTINDICATIONADDRESS = "DayNightIndicationAddress";
        /// <summary>
        /// Front-related keys: a count key, then names, sun-tracking targets and sun-tracking
        /// statuses, each numbered 1 to 4.
        /// </summary>
        public const string NUMBEROFFRONTS = "NumberOfFronts";
        public const string FRONTNAME1 = "FrontName1";
        public const string FRONTNAME2 = "FrontName2";
        public const string FRONTNAME3 = "FrontName3";
        public const string FRONTNAME4 = "FrontName4";
        public const string SUNTRACKINGFRONT1TARGETADDRESS = "SunTrackingFront1TargetAddress";
        public const string SUNTRACKINGFRONT2TARGETADDRESS = "SunTrackingFront2TargetAddress";
        public const string SUNTRACKINGFRONT3TARGETADDRESS = "SunTrackingFront3TargetAddress";
        public const string SUNTRACKINGFRONT4TARGETADDRESS = "SunTrackingFront4TargetAddress";
        public const string SUNTRACKINGFRONT1STATUSADDRESS = "SunTrackingFront1StatusAddress";
        public const string SUNTRACKINGFRONT2STATUSADDRESS = "SunTrackingFront2StatusAddress";
        public const string SUNTRACKINGFRONT3STATUSADDRESS = "SunTrackingFront3StatusAddress";
        public const string SUNTRACKINGFRONT4STATUSADDRESS = "SunTrackingFront4StatusAddress";
        /// <summary>
        /// Weather protection has three keys: activation target, activation status and a separate
        /// running status.
        /// </summary>
        public const string WEATHERPROTECTIONACTIVATIONTARGETADDRESS = "WeatherProtectionActivationTargetAddress";
        public const string WEATHERPROTECTIONACTIVATIONSTATUSADDRESS = "WeatherProtectionActivationStatusAddress";
        public const string WEATHERPROTECTIONRUNNINGSTATUSADDRESS = "WeatherProtectionRunningStatusAddress";
        /// <summary>
        /// A presence/absence pair, followed by two status-only keys for heat protection and heat
        /// recovery.
        /// </summary>
        public const string PRESENCEABSENCETARGETADDRESS = "PresenceAbsenceTargetAddress";
        public const string PRESENCEABSENCESTATUSADDRESS = "PresenceAbsenceStatusAddress";
        public const string HEATPROTECTIONSTATUSADDRESS = "HeatProtectionStatusAddress";
        public const string HEATRECOVERYSTATUSADDRESS = "HeatRecoveryStatusAddress";
        /// <summary>
        /// More settings that are not addresses, from WEIGHTSTEP through DAYNIGHTMODE.
        /// </summary>
        public const string WEIGHTSTEP = "WeightStep";
        public const string THERMOSTATTYPE = "ThermostatType";
        public const string ENCODINGHVACMODE = "EncodingHVACMode";
        public const string STATEINDICATION = "StateIndication";
        public const string SETPOINTMODE = "SetPointMode";
        public const string SETPOINTTEMPERATURE = "SetpointTemperature";
        public const string SHIFTINGRANGE = "ShiftingRange";
        public const string DIMMINGSTEP = "DimmingStep";
        public const string WINDALARMMODE = "WindAlarmMode";
        public const string FROSTALARMMODE = "FrostAlarmMode";
        public const string DAYNIGHTMODE = "DayNightMode";
        /// <summary>
        /// An automation activation pair, followed by four "Use..." flag-style keys.
        /// </summary>
        public const string AUTOMATIONACTIVATIONADDRESS = "AutomationActivationAddress";
        public const string AUTOMATIONACTIVATIONINDICATIONADDRESS = "AutomationActivationIndicationAddress";
        public const string USESUNTRACKING = "UseSunTracking";
        public const string USEWEATHERCOMFORT = "UseWeatherComfort";
        public const string USEWINDALARM = "UseWindAlarm";
        public const string USEFROSTALARM = "UseFrostAlarm";
        /// <summary>
        /// Sixteen setpoint keys start here: four modes (comfort, standby, eco, building
        /// protection), each with heat and cool, first as plain addresses and then as indication
        /// addresses. The BUILDPROTECTION identifiers map to values spelled "BuildingProtection".
        /// </summary>
        public const string COMFORTSETPOINTHEATADDRESS = "ComfortSetpointHeatAddress";
        public const string STANDBYSETPOINTHEATADDRESS = "StandBySetpointHeatAddress";
        public const string ECOSETPOINTHEATADDRESS = "EcoSetpointHeatAddress";
        public const string BUILDPROTECTIONSETPOINTHEATADDRESS = "BuildingProtectionSetpointHeatAddress";
        public const string COMFORTSETPOINTCOOLADDRESS = "ComfortSetpointCoolAddress";
        public const string STANDBYSETPOINTCOOLADDRESS = "StandBySetpointCoolAddress";
        public const string ECOSETPOINTCOOLADDRESS = "EcoSetpointCoolAddress";
        public const string BUILDPROTECTIONSETPOINTCOOLADDRESS = "BuildingProtectionSetpointCoolAddress";
        /// <summary>
        /// The indication half of the sixteen. Each value inserts "Indication" before "Address" in
        /// the matching key above.
        /// </summary>
        public const string COMFORTSETPOINTHEATINDICATIONADDRESS = "ComfortSetpointHeatIndicationAddress";
        public const string STANDBYSETPOINTHEATINDICATIONADDRESS = "StandBySetpointHeatIndicationAddress";
        public const string ECOSETPOINTHEATINDICATIONADDRESS = "EcoSetpointHeatIndicationAddress";
        public const string BUILDPROTECTIONSETPOINTHEATINDICATIONADDRESS = "BuildingProtectionSetpointHeatIndicationAddress";
        public const string COMFORTSETPOINTCOOLINDICATIONADDRESS = "ComfortSetpointCoolIndicationAddress";
        public const string STANDBYSETPOINTCOOLINDICATIONADDRESS = "StandBySetpointCoolIndicationAddress";
        public const string ECOSETPOINTCOOLINDICATIONADDRESS = "EcoSetpointCoolIndicationAddress";
        public const string BUILDPROTECTIONSETPOINTCOOLINDICATIONADDRESS = "BuildingProtectionSetpointCoolIndicationAddress";
        /// <summary>
        /// Combined setpoint keys: heat and cool, each with its own indication key.
        /// </summary>
        public const string COMBINEDSETPOINTHEATADDRESS = "CombinedSetpointHeatAddress";
        public const string COMBINEDSETPOINTHEATINDICATIONADDRESS = "CombinedSetpointHeatIndicationAddress";
        public const string COMBINEDSETPOINTCOOLADDRESS = "CombinedSetpointCoolAddress";
        public const string COMBINEDSETPOINTCOOLINDICATIONADDRESS = "CombinedSetpointCoolIndicationAddress";
        public const string CURRENTSETPOINTSHIFTINGINDICATIONADDRESS = "CurrentSetpointShiftingIndicationAddress";
        public const string TARGETCURRENTSETPOINTADDRESS = "TargetCurrentSetpointAddress";
        public const string STATUSCURRENTSETPOINTADDRESS = "StatusCurrentSetpointAddress";
        /// <summary>
        /// The heating comfort status key has a unique value. Its cooling counterpart on the next
        /// line shares its string with STATUSAIRCOOLINGCOMFORTSETPOINTADDRESS.
        /// </summary>
        public const string STATUSHEATINGCOMFORTSETPOINTADDRESS = "StatusHeatingComfortSetpointAddress";
        public const string STATUSCOOLINGCOMFORTSETPOINTADDRESS = "StatusCoolingComfortSetpointAddress";
        /// <summary>
        /// Setpoint shifting ATC pair. Its values add "ATC" to the current-shifting keys declared
        /// earlier.
        /// </summary>
        public const string CURRENTSETPOINTSHIFTINGATCINDICATIONADDRESS = "CurrentSetpointShiftingATCIndicationAddress";
        public const string CURRENTSETPOINTSHIFTINGATCADDRESS = "CurrentSetpointShiftingATCAddress";
        /// <summary>
        /// Thermostat setting keys that are not addresses.
        /// </summary>
        public const string THERMOSTATFEATURE = "ThermostatFeature";
        public const string SETPOINTTEMPERATURETYPE = "SetPointTemperatureType";
        /// <summary>
        /// Same value as COUNTVALUE. Editing either string alone splits the key in two.
        /// </summary>
        public const string COUNTVALUEADDRESS = "CountValueAddress";
        /// <summary>
        /// Same value as FLOWVALUE. Two equal const strings cannot both be case labels in one
        /// switch.
        /// </summary>
        public const string FLOWVALUEADDRESS = "FlowValueAddress";
        /// <summary>
        /// The last settings: volume meter display, maximum flow and leakage alert threshold. None
        /// of them ends in "Address".
        /// </summary>
        public const string VOLUMEMETERDISPLAY = "VolumeMeterDisplay";
        public const string MAXIMUMFLOWVALUE = "MaximumFlowValue";
        public const string ALERTTHRESHOLDLEAKAGE = "AlertThresholdLeakage";
    }
}
