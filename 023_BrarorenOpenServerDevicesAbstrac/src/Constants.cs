/*
 * Holds only compile-time string constants, grouped as property keys and action names under
 * DeviceMetadata, so no code runs when they are used.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// The names the devices publish their properties under and expose their actions by (the keys
    /// of the device metadata); each name is the member's own name.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Splits the keys by kind: property names first, then action names.
        /// </summary>
        public static class DeviceMetadata
        {
            /// <summary>
            /// Each property is a nested static class carrying a Name constant, so a key is read as
            /// Properties.Temperature.Name rather than Properties.Temperature.
            /// </summary>
            public static class Properties
            {
                /// <summary>
                /// Being const, each value is copied into calling assemblies at compile time, so
                /// changing one here reaches them only after they are rebuilt.
                /// </summary>
                public static class PowerState { public const string Name = "PowerState"; }
                public static class StatusHVACMode { public const string Name = "StatusHVACMode"; }
                public static class StatusSetpoint { public const string Name = "StatusSetpoint"; }
                public static class Temperature { public const string Name = "Temperature"; }
                public static class TimerState { public const string Name = "TimerState"; }
                public static class Unit { public const string Name = "Unit"; }
                public static class VentilationCommandType { public const string Name = "VentilationCommandType"; }
                public static class VentilationSpeed { public const string Name = "VentilationSpeed"; }
                public static class VentilationStateMode { public const string Name = "VentilationStateMode"; }
            }

            /// <summary>
            /// Action names are plain constants on this class itself, unlike the per-property
            /// classes above, so a key is read as ActionNames.Toggle.
            /// </summary>
            public static class ActionNames
            {
                public const string SetBoostSpeed = "SetBoostSpeed";
                public const string SetTarget = "SetTarget";
                public const string SetTimerConfiguration = "SetTimerConfiguration";
                public const string SetTimerState = "SetTimerState";
                public const string SetVentilationSpeed = "SetVentilationSpeed";
                public const string StartBoost = "StartBoost";
                public const string Toggle = "Toggle";
            }
        }
    }
}
