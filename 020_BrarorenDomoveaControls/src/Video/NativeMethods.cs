/*
 * Declares Win32 P/Invoke entry points: GDI object deletion, plus kernel32 file mapping, view
 * mapping and raw memory copying.
 */
using System;
using System.Runtime.InteropServices;

namespace Braroren.Domovea.Controls.Video
{
    public static class NativeMethods
    {
        /// <summary>
        /// Returns nonzero when the handle was freed.
        /// </summary>
        [DllImport("gdi32")]
        public static extern int DeleteObject(IntPtr hObject);

        /// <summary>
        /// Both buffers must hold at least length bytes, because nothing checks the length.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory", CharSet = CharSet.Ansi)]
        internal static extern void CopyMemory(IntPtr destination, IntPtr source, Int32 length);

        /// <summary>
        /// Returns IntPtr.Zero on failure, and SetLastError keeps the error code for
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFileMapping", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        [DllImport("kernel32.dll", EntryPoint = "MapViewOfFile", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);
    }
}
