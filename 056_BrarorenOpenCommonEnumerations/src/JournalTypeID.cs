namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Every value is explicit, so members can be reordered without changing stored IDs. A new ID
    /// needs a value not already used.
    /// </summary>
    public enum JournalTypeID
    {
        None = 0,
        SequenceStateChange = 1,
        SequenceModeChange = 2,
        Publication = 3,
        ClearCameraArchive = 4,
        CameraArchiveChanged = 5,
        MediaCouplerConnected = 6,
        MediaCouplerDisconnected = 7,
        MediaCouplerPhysicalAddressChanged = 8,
        HouseStatusChanged = 9,
        DataBaseBackupFailed = 10,
        DataBaseRestoreFailed = 11,
        DataBaseExportFailed = 12,
        DataBaseImportFailed = 13,
        DataBaseDeleteArchiveFailed = 14,
        VPNCertificateInstallationError = 15,
        VPNConnectionFailed = 16,
        SystemDateChanged = 17,
        SystemIPChanged = 18,
        SystemIPFailed = 19,
        SystemStarted = 20,
        SystemStopped = 21,
        AlarmStateChanged = 22,
        BinarySensorStateChanged = 23,
        CO2SensorAlarmValueReached = 24,
        CO2SensorNormalValueReached = 25,
        ElectricalTariffChanged = 26,
        ThermostatModeChanged = 27,
        ThermostatHVACModeChanged = 28,
        SceneLaunched = 29,
        ClientMaxConnectionReached = 30,
        ClientNewConnection = 31,
        MailSendError = 32,
        SystemElectricityBreakdown = 33,
        SystemElectricityRecovery = 34,
        AlarmZoneStateChanged = 35,
        /// <summary>
        /// The four state-change IDs, 36 to 39, run in the order of their G1 to G4 suffixes.
        /// </summary>
        GlobalAlarmControlStateG1Changed = 36,
        GlobalAlarmControlStateG2Changed = 37,
        GlobalAlarmControlStateG3Changed = 38,
        GlobalAlarmControlStateG4Changed = 39,
        GlobalAlarmControlAlert = 40,
        GlobalAlarmControlSilentAlert = 41,
        GlobalAlarmControlIntrusion = 42,
        GlobalAlarmControlIntrusionConfirmed = 43,
        GlobalAlarmControlAnomaly = 44,
        GlobalAlarmControlDiscretePreAlarm = 45,
        GlobalAlarmControlFullPreAlarm = 46,
        GlobalAlarmControlFireAlarm = 47,
        GlobalAlarmControlTechnicalAlarm = 48,
        FrostAlarm = 49,
        WindAlarm = 50,
        DeviceTested,
        AbortAlarmCancelled = SequenceStateChange,
        ChangeEnableState = SequenceModeChange,
        GatewayMailErrorFailedSend = MailSendError
    }
}
