/*
 * Reports the device front switch position by reading the first byte of the SWI1: stream device.
 */
using System;
using System.IO;
using log4net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Provides access to the device front switch.
    /// </summary>

    public static class FrontSwitch
    {
        /// <summary>
        /// Get front switch state
        /// </summary>
        public static bool Online
        {
            get
            {
                try
                {
                    // The device is opened anew on every get, so nothing is cached.
                    using (FileStream file = new FileStream("SWI1:", FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Returns true only for the ASCII character '0'. Any other byte gives
                        // false, including the -1 returned at end of stream.
                        return file.ReadByte() == '0';
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to get front switch state (possibly not an BrarorenBox", e);
                }
            }
        }
    }
}
