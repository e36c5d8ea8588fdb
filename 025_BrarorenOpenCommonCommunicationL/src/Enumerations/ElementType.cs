using System;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes a type of monitored element.
    /// </summary>
    [Flags]
    public enum ElementType
    {
        /// <summary>
        /// A device.
        /// </summary>
        Device = 1,

        /// <summary>
        /// A camera.
        /// </summary>
        Camera = 2,

        /// <summary>
        /// A sequence.
        /// </summary>
        Sequence = 4,

        /// <summary>
        /// A house status.
        /// </summary>
        HouseStatus = 8,

        /// <summary>
        /// A group.
        /// </summary>
        Group = 16,

        /// <summary>
        /// The category of server settings.
        /// </summary>
        ServerSettings = 32,

        /// <summary>
        /// A profile.
        /// </summary>
        Profile = 64,

        /// <summary>
        /// A tariff.
        /// </summary>
        Tariff = 128,

        /// <summary>
        /// A programTimeProgram.
        /// </summary>
        TimeProgram = 256,

        /// <summary>
        /// All types of monitored element.
        /// </summary>
        All = Device | Camera | Sequence | HouseStatus | Group | ServerSettings | Profile | Tariff | TimeProgram
    }
}
