/*
 * Exposes native mutex and wait functions from coredll through P/Invoke, so managed code can
 * create or release a named mutex, wait on one or several handles, and close them. Callers own
 * each returned handle and close it with CloseHandle. SetLastError lets Marshal.GetLastWin32Error
 * report why a call failed.
 */
using System;
using System.Runtime.InteropServices;

namespace Braroren.Framework.System
{
    public static class NativeMutex
    {
        /// <summary>
        /// Values mirror the native wait return codes that both wait functions return.
        /// </summary>
        public enum WAIT_RESULT : uint
        {
            WAIT_OBJECT_0 = 0x00000000,
            WAIT_TIMEOUT = 0x00000102,
            WAIT_FAILED = 0xFFFFFFFF
        }

        private const string MUTEXLIBRARY = "coredll";
        [DllImport(MUTEXLIBRARY, SetLastError = true)]
        public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, int bInitialOwner, string lpName);

        [DllImport(MUTEXLIBRARY, SetLastError = true)]
        public static extern int ReleaseMutex(IntPtr hMutex);

        [DllImport(MUTEXLIBRARY, SetLastError = true)]
        public static extern int CloseHandle(IntPtr hObject);

        [DllImport(MUTEXLIBRARY, EntryPoint = "WaitForSingleObject", SetLastError = true)]
        public static extern WAIT_RESULT WaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);

        [DllImport(MUTEXLIBRARY, EntryPoint = "WaitForMultipleObjects", SetLastError = true)]
        public static extern WAIT_RESULT WaitForMultipleObjects(Int32 nCount, IntPtr[] lpHandles, bool bWaitAll, UInt32 dwMilliseconds);
    }
}
