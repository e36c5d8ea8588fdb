/*
 * Groups small data contracts for device readings and commands: inclination, speed, temperature,
 * switch, two-way motion and position values, a still image address and camera settings. Every
 * class pairs its value fields with an ErrorDataContract, so one reply carries the value and an
 * error report side by side. Units travel as enumeration values next to the number, so a receiver
 * reads SpeedValue or TemperatureValue together with UnitValue.
 */
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Inclination target, status and change event each hold one int under a different field name,
    /// and that name is also the member name on the wire.
    /// </summary>
    [DataContract]
    public class InclinationTargetDataContract
    {
        [DataMember]
        public int targetInclination;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class InclinationStatusDataContract
    {
        [DataMember]
        public int statusInclination;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class InclinationChangeEventDataContract
    {
        [DataMember]
        public int newInclination;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Carries only the speed unit, without a value.
    /// </summary>
    [DataContract]
    public class SpeedIndicationUnitsDataContract
    {
        [DataMember]
        public SpeedUnits UnitValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Speed is sent as a double with its unit.
    /// </summary>
    [DataContract]
    public class SpeedValueDataContract
    {
        [DataMember]
        public SpeedUnits UnitValue;
        [DataMember]
        public double SpeedValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class StillImageDataContract
    {
        [DataMember]
        public string StillImageURL;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Holds the camera's urn, motion image address, pan, tilt, zoom, preset and patrol flags,
    /// preset count and frame size in pixels.
    /// </summary>
    [DataContract]
    public class CameraSettingsDataContract
    {
        [DataMember]
        public string Urn;
        [DataMember]
        public string MotionImageURL;
        [DataMember]
        public bool PanEnabled;
        [DataMember]
        public bool TiltEnabled;
        [DataMember]
        public bool ZoomEnabled;
        [DataMember]
        public bool PresetEnabled;
        [DataMember]
        public int PresetNumber;
        [DataMember]
        public bool PatrolEnabled;
        [DataMember]
        public bool AuthenticateNeeded;
        /// <summary>
        /// Login and Password are ordinary string members and travel in the serialized message like
        /// any other field.
        /// </summary>
        [DataMember]
        public string Login;
        [DataMember]
        public string Password;
        [DataMember]
        public Int32 Width;
        [DataMember]
        public Int32 Height;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class TargetDataContract
    {
        [DataMember]
        public bool TargetValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class StatusSwitchPowerDataContract
    {
        [DataMember]
        public bool StatusValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class TemperatureIndicationUnitsDataContract
    {
        [DataMember]
        public TemperatureUnits UnitValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Temperature is sent as a float, unlike speed, which uses double.
    /// </summary>
    [DataContract]
    public class TemperatureValueDataContract
    {
        [DataMember]
        public TemperatureUnits UnitValue;
        [DataMember]
        public float TemperatureValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// The two-way motion status and its change event both carry a ShutterState value.
    /// </summary>
    [DataContract]
    public class StatusTwoWayMotionDataContract
    {
        [DataMember]
        public ShutterState StatusValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class StatusChangeEventDataContract
    {
        [DataMember]
        public ShutterState newStatusValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class PositionChangeEventDataContract
    {
        [DataMember]
        public int newPositionValue;
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// Position target and position status both use the field name newPosition, so their wire forms
    /// differ only by contract type.
    /// </summary>
    [DataContract]
    public class PositionTargetDataContract
    {
        [DataMember]
        public int newPosition;
        [DataMember]
        public ErrorDataContract Error;
    }

    [DataContract]
    public class PositionStatusDataContract
    {
        [DataMember]
        public int newPosition;
        [DataMember]
        public ErrorDataContract Error;
    }
}
