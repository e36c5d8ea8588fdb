/*
 * Combinable bit flags for archive contents; None (0) sets no bit.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;

    [Flags]
    public enum ArchiveContent
    {
        None = 0,
        ConfigurationData = 1,
        Measures = 2,
        Tariffs = 4,
        CameraArchives = 8,
        Journal = 0x10,
        Resources = 0x20,
        Subscriptions = 0x40,
        CameraPresets = 0x80,
        /// <summary>
        /// CAMERA_PRESET and Database reuse existing bits, 0x80 and 1.
        /// </summary>
        CAMERA_PRESET = CameraPresets,
        Database = ConfigurationData
    }
}
