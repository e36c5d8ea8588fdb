using System;
using System.Runtime.InteropServices;

namespace Braroren.Framework.System
{
    /// <summary>
    /// P/Invoke wrappers for Windows CE event functions in coredll.
    /// </summary>
    public static class Win32Event
    {
        [FlagsAttribute]
        public enum EVENT_ACCESS : uint
        {
            SYNCHRONIZE = 0x00100000,
            STANDARD_RIGHTS_REQUIRED = 0x000F0000,
            /// <summary>
            /// 0x3 combines the event-specific rights with the synchronize and standard rights,
            /// giving 0x001F0003.
            /// </summary>
            EVENT_ALL_ACCESS = (SYNCHRONIZE | STANDARD_RIGHTS_REQUIRED | 0x3),
            EVENT_MODIFY_STATE = 0x0002
        }
        
        /// <summary>
        /// Windows CE has no exported SetEvent, ResetEvent or PulseEvent; they are all done through
        /// EventModify with one of these codes.
        /// </summary>
        private enum EventAction : uint
        {
            EVENT_PULSE = 0x00000001,
            EVENT_RESET = 0x00000002,
            EVENT_SET = 0x00000003
        }

        public enum WAIT_RESULT : uint
        {
            WAIT_OBJECT_0 = 0x00000000,
            WAIT_TIMEOUT = 0x00000102,
            /// <summary>
            /// WAIT_FAILED is 0xFFFFFFFF, so the enum must be uint for the return value to be read
            /// correctly.
            /// </summary>
            WAIT_FAILED = 0xFFFFFFFF
        }

        /// <summary>
        /// coredll is the Windows CE core system library that exports these functions.
        /// </summary>
        private const string EVENTLIBRARY = "coredll";

        [DllImport(EVENTLIBRARY, SetLastError = true, EntryPoint = "CreateEvent")]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, int bManualReset, int bInitialState, string lpName);

        /// <summary>
        /// Returns IntPtr.Zero on failure; Marshal.GetLastWin32Error then holds the error because
        /// SetLastError is set.
        /// </summary>
        [DllImport(EVENTLIBRARY, EntryPoint = "OpenEvent", SetLastError = true)]
        public static extern IntPtr OpenEvent(EVENT_ACCESS dwDesiredAccess, int bInheritHandle, string lpName);
        
        /// <summary>
        /// Returns nonzero on success and zero on failure.
        /// </summary>
        [DllImport(EVENTLIBRARY, EntryPoint = "EventModify", SetLastError = true)]
        private static extern int EventModify(IntPtr hEvent, EventAction action);
        /// <summary>
        /// Sets the state of the specified event object to signaled.
        /// </summary>
        /// <param name="hEvent"></param>
        /// <returns>If the function succeeds, the return value is nonzero.
        /// If the function fails, the return value is zero.</returns>
        public static int SetEvent(IntPtr hEvent)
        {
            return EventModify(hEvent, EventAction.EVENT_SET);
        }
        /// <summary>
        /// Sets the state of the specified event object to non signaled.
        /// </summary>
        /// <param name="hEvent"></param>
        /// <returns>If the function succeeds, the return value is nonzero.
        /// If the function fails, the return value is zero.</returns>
        public static int ResetEvent(IntPtr hEvent)
        {
            return EventModify(hEvent, EventAction.EVENT_RESET);
        }
        /// <summary>
        /// Sets the state of the specified event object to signaled and then to nonsignaled, after releasing threads waiting for the event object.
        /// </summary>
        /// <param name="hEvent"></param>
        /// <returns>If the function succeeds, the return value is nonzero.
        /// If the function fails, the return value is zero.</returns>
        public static int PulseEvent(IntPtr hEvent)
        {
            return EventModify(hEvent, EventAction.EVENT_PULSE);
        }
        [DllImport(EVENTLIBRARY, EntryPoint = "GetEventData", SetLastError = true)]
        public static extern UInt32 GetEventData(IntPtr hEvent);

        [DllImport(EVENTLIBRARY, EntryPoint = "SetEventData", SetLastError = true)]
        public static extern UInt32 SetEventData(IntPtr hEvent, UInt32 dwData);

        [DllImport(EVENTLIBRARY, SetLastError = true, EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(IntPtr hObject);

        [DllImport(EVENTLIBRARY, EntryPoint = "WaitForSingleObject", SetLastError = true)]
        public static extern WAIT_RESULT WaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);

        [DllImport(EVENTLIBRARY, EntryPoint = "WaitForMultipleObjects", SetLastError = true)]
        public static extern WAIT_RESULT WaitForMultipleObjects(int nCount, IntPtr[] lpHandles, /*Boolean*/int bWaitAll, UInt32 dwMilliseconds);
    }
}
