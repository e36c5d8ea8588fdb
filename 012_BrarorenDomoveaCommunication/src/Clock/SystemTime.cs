/*
 * Mirrors the Win32 SYSTEMTIME layout for SetLocalTime: eight 16-bit fields in this exact
 * sequential order, which marshalling depends on.
 */
using System.Runtime.InteropServices;

namespace Braroren.Domovea.Communication.Clock
{
    /// <summary>
    /// The Win32 SYSTEMTIME structure passed to SetLocalTime
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        public short Year;
        public short Month;
        public short DayOfWeek;
        public short Day;
        public short Hour;
        public short Minute;
        public short Second;
        public short Milliseconds;
    }
}
