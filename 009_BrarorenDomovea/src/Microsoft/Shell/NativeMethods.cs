/*
 * Wraps the Win32 CommandLineToArgvW call so a raw command line string is split into a managed
 * string array by the shell's own parsing rules. The native result block is copied into managed
 * strings and then freed with LocalFree.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Interop;

namespace Microsoft.Shell
{
    [SuppressUnmanagedCodeSecurity]
    internal static class NativeMethods
    {
        /// <summary>
        /// Returns a pointer to an array of numArgs pointers, each to a null-terminated Unicode
        /// argument, all in one block that the caller must release with LocalFree.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "CommandLineToArgvW", CharSet = CharSet.Unicode)]
        private static extern IntPtr _CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string cmdLine, out int numArgs);


        [DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError = true)]
        private static extern IntPtr _LocalFree(IntPtr hMem);


        /// <summary>
        /// Signature for a window message callback: it gets the message and its two parameters,
        /// returns a result, and reports through handled whether it processed the message.
        /// </summary>
        public delegate IntPtr MessageHandler(WM uMsg, IntPtr wParam, IntPtr lParam, out bool handled);


        /// <summary>
        /// Separates a command line into an array of arguments using the CommandLineToArgvW Win32 function.
        /// </summary>
        /// <param name="cmdLine">The command line to parse.</param>
        /// <returns>A string array of arguments.</returns>
        public static String[] CommandLineToArgvW(String cmdLine)
        {
            // Starts at zero so the finally block has a defined value to pass even if the native
            // call throws before assigning it.
            var realArgsPtr = IntPtr.Zero;

            try
            {
                int argc;
                realArgsPtr = _CommandLineToArgvW(cmdLine, out argc);

                if (realArgsPtr == IntPtr.Zero)
                {
                    throw new Win32Exception();
                }

                var args = new String[argc];

                for (int i = 0; i < args.Length; ++i)
                {
                    // Each slot is pointer-sized, so entry i sits at byte offset i times the
                    // IntPtr size: in a 64-bit process argument 2 is read at offset 16.
                    var strPtr = Marshal.ReadIntPtr(realArgsPtr, i * Marshal.SizeOf(typeof(IntPtr)));
                    args[i] = Marshal.PtrToStringUni(strPtr);
                }

                return args;
            }
            finally
            {
                // The strings were already copied into managed memory by PtrToStringUni, so the
                // returned array stays valid after the native block is freed.
                _LocalFree(realArgsPtr);
            }
        }
    }
}
