/*
 * Element kinds as single bits of a short, combinable with OR, with several other names for each
 * bit.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;

    [Flags]
    public enum ElementTypeFlags : short
    {
        Device = 1,
        Camera = 2,
        Sequence = 4,
        HouseStatus = 8,
        Group = 0x10,
        ServerSettings = 0x20,
        Profile = 0x40,
        Tariff = 0x80,
        TimeProgram = 0x100,
        /// <summary>
        /// 0x1ff is the OR of all nine bits above, so IsSet with All holds only when every kind is
        /// present.
        /// </summary>
        All = 0x1ff,
        // Other names the callers use for the flags above.
        Devices = Device,
        Cameras = Camera,
        Groups = Group,
        Sequences = Sequence,
        HouseStatuses = HouseStatus,
        Settings = ServerSettings,
        Profiles = Profile,
        Tariffs = Tariff,
        TimePrograms = TimeProgram,
        CAMERA = Camera,
        SEQUENCE = Sequence,
        /// <summary>
        /// eEngineConfigurationData shares Profile's bit, 0x40.
        /// </summary>
        eEngineConfigurationData = Profile,
        eCamera = Camera,
        eDevices = Device,
        eGroups = Group,
        eHouseStatuses = HouseStatus,
        eSequences = Sequence,
        eServerSetting = ServerSettings,
        eTariffProfil = Tariff,
        eTimeProgram = TimeProgram,
        ALL = All
    }
}
